// The start. It does the engine's part: builds scenes 0-2 with the objects the scripts use, runs frames
// of 0.02 s, and passes on the player's taps, keys and aim, read as commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each frame is 0.02 s, scaled by Time.timeScale in RunFrame: one second of "wait" is 50
    /// frames, and at timeScale 0 frames pass with no game time.
    /// </summary>
    const float step = 0.02f;
    static GameObject scripts;
    static Camera cam;
    static tk2dTextMesh timer, kills;
    /// <summary>
    /// Status lists each shown object while it is active in the hierarchy, and adds local x and y
    /// for those in slides; Build empties both lists for every new scene.
    /// </summary>
    static List<GameObject> shown = new List<GameObject>(), slides = new List<GameObject>();

    public static void Main()
    {
        Console.WriteLine(Begin());
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line.Trim()));
    }

    public static string Begin()
    {
        // The hook must be set before the first frame, which builds scene 0 through it; timeScale
        // is reset because a paused game leaves it at 0 and Begin may run again in the same
        // process.
        Application.buildScene = Build;
        Time.timeScale = 1;
        Application.LoadLevel(0);
        return Step();
    }

    public static string Run(string command)
    {
        string[] words = command.Split(' ');
        if (words[0] == "wait")
        {
            // The frame count is N / 0.02, rounded: "wait 2" runs 100 frames, while "wait 0.01"
            // gives 0.5, which Math.Round takes to the even 0, so no frame runs.
            for (int i = (int)Math.Round(float.Parse(words[1]) / step); i > 0; i--) Application.RunFrame(step);
            return Status();
        }
        if (words[0] == "key")
        {
            // The key is held for one frame only, since RunFrame resets Input.held at its end; a
            // name outside KeyCode makes Enum.Parse throw.
            Input.held = Enum.Parse<KeyCode>(words[1]);
            return Step();
        }
        if (words[0] == "aim")
        {
            // Find skips inactive objects, so an animal not yet switched on gives the "no ... to
            // aim at" reply.
            GameObject target = GameObject.Find(words[1]);
            if (target == null || cam == null) return "no " + words[1] + " to aim at";
            cam.transform.LookAt(target.transform);
            return Status();
        }
        // The whole line is the method name, run on every component of scripts that has it; with
        // no receiver only a log line is written.
        scripts.SendMessage(command);
        return Step();
    }

    static string Step()
    {
        // RunFrame returns true only after building a new scene, so a command that loads one also
        // runs the new scene's first frame, where its scripts Start.
        while (Application.RunFrame(step)) { }
        return Status();
    }

    static string Status()
    {
        // Gives for example "scene 2 | level 2 saved 2 |"; saved is read from the prefs file each
        // time, and is 1 when the key is missing.
        string status = "scene " + Application.loadedLevel + " | level " + GameManager.Instance.gamelevel + " saved " + PlayerPrefs.GetInt("gamelevel", 1) + " |";
        if (timer != null) status += " Timer " + timer.text + " TotalKill " + kills.text + " |";
        foreach (GameObject o in shown)
        {
            Vector3 at = o.transform.localPosition;
            if (o.activeInHierarchy) status += " " + o.name + (slides.Contains(o) ? "(" + at.x.ToString("0.##") + "," + at.y.ToString("0.##") + ")" : "");
        }
        if (cam != null) status += " | fov " + cam.fieldOfView;
        return status + " | timeScale " + Time.timeScale;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, bool show = false)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        if (show) shown.Add(o);
        return o;
    }

    static GameObject Slide(string name, float x, float y)
    {
        GameObject o = Make(name, null, true, true);
        o.transform.localPosition = new Vector3(x, y, 0);
        slides.Add(o);
        return o;
    }

    /// <summary>
    /// Contacts counts a touch while every axis gap is under half the summed sizes, so against an
    /// animal's 1-unit box this trigger touches within 20.5 in x, 2.5 in y and 1 in z.
    /// </summary>
    static GameObject Trigger(GameObject o, float z)
    {
        o.transform.localPosition = new Vector3(0, 0, z);
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(40, 4, 1);
        return o;
    }

    static void Build(int scene)
    {
        shown.Clear();
        slides.Clear();
        cam = null;
        timer = kills = null;
        scripts = new GameObject("scripts");
        if (scene == 0)
        {
            MainMenu menu = scripts.AddComponent<MainMenu>();
            scripts.AddComponent<LockInApps>();
            menu.mainmenu = Slide("mainmenu", 0, 5);
            menu.selection = Slide("selection", 0, 5);
            menu.rateus = Slide("rateus", 0, 5);
            Slide("Mode", 0, 5);
            Slide("ExitDialog", 13, 0);
        }
        else if (scene == 1)
        {
            SelectioScript selection = scripts.AddComponent<SelectioScript>();
            for (int i = 1; i < 9; i++) Make("lock" + i, null, true, true);
            selection.pleaswait = Make("pleaswait", null, true, true);
            Make("sound");
        }
        else Game();
    }

    static void Game()
    {
        int level = GameManager.Instance.gamelevel;
        Controlls game = scripts.AddComponent<Controlls>();
        GunHanddle gunHanddle = scripts.AddComponent<GunHanddle>();
        game.Player = Make("Player");
        game.Player.transform.localPosition = new Vector3(0, 10, 0);
        game.Player.AddComponent<FPSInputControllerMobile>();
        // As a child of the player, the camera sits at (0, 10, 0), which is where every shot's ray
        // starts.
        cam = Make("camera", game.Player).AddComponent<Camera>();
        game.gun = Make("M24_Semi");
        gunHanddle.gun = game.gun.AddComponent<Gun>();
        gunHanddle.gun.cam = cam;
        game.timevalue = Make("timevalue");
        game.tk2dcam = Make("tk2dcam");
        game.tk2dcam1 = Make("tk2dcam1");
        game.player1 = Make("player1");
        timer = Make("Timer").AddComponent<tk2dTextMesh>();
        kills = Make("TotalKill").AddComponent<tk2dTextMesh>();
        Make("siren").AddComponent<AudioSource>();
        Make("atack").AddComponent<AudioSource>();
        game.story = new GameObject[10];
        for (int i = 0; i < 10; i++) game.story[i] = Make("story" + (i + 1), null, false, true);
        game.Levels = new GameObject[8];
        for (int i = 0; i < 8; i++) game.Levels[i] = Make("level" + (i + 1), null, false, true);
        // Each vehicle trigger, at z 12 under level7 or level8, only takes part in contacts while
        // that level object is active.
        game.Player1 = Trigger(Make("Player1", game.Levels[6]), 12);
        game.Player2 = Trigger(Make("Player2", game.Levels[7]), 12);
        foreach (GameObject vehicle in new[] { game.Player1, game.Player2 })
        {
            vehicle.AddComponent<Gameoverlevel7>();
            for (int i = 1; i < 3; i++) Make("tyre" + i, vehicle).AddComponent<RotateTyre>();
        }
        game.dilogbox = Slide("dilogbox", 15.55f, 0);
        game.Gameovertext = Make("Gameovertext", game.dilogbox, false, true);
        game.nextleveltext = Make("nextleveltext", game.dilogbox, false, true);
        game.pauseleveltext = Make("pauseleveltext", game.dilogbox, false, true);
        game.nextLevel = Make("nextLevel", game.dilogbox, false, true);
        game.Rsume = Make("Rsume", game.dilogbox, false, true);
        game.Replay = Make("Replay", game.dilogbox, false, true);
        GameObject fence = Trigger(Make("fence"), 10);
        fence.tag = "fence";
        fence.AddComponent<collidewithplayer>().alerttext = Make("alert", null, true, true);
        // Level 7 sends the animals to Player1, level 8 to Player2, and every other level to the
        // fence at z 10.
        GameObject goal = level == 7 ? game.Player1 : level == 8 ? game.Player2 : fence;
        game.chicken = new GameObject[18];
        for (int i = 0; i < 18; i++)
        {
            GameObject animal = game.chicken[i] = Make("animal" + (i + 1), null, false);
            // animal1 starts at (0,0,28); animal i+1 starts at x 6i - 54, z 80 + 3i, so i = 1
            // gives (-48, 0, 83) and i = 17 gives (48, 0, 131).
            animal.transform.localPosition = i == 0 ? new Vector3(0, 0, 28) : new Vector3(6 * i - 54, 0, 80 + 3 * i);
            animal.AddComponent<Animation>();
            animal.AddComponent<Enemy>().target = goal.transform;
            // The non-trigger box sits on the model child, so shots and triggers meet the child;
            // Gun then takes the Enemy from its parent.
            Make(level >= 7 ? "Model_Cars" : "BOAR", animal).AddComponent<BoxCollider>().gameObject.tag = "boar";
        }
    }
}

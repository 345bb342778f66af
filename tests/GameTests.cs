/*
 * Drives the example host the way standard input would, through Program.Begin and Program.Run, and
 * checks the returned status lines and the captured console. The constructor points PlayerPrefs at
 * a new temp file, clears the GameManager singleton by reflection and captures Console output.
 * Level writes the prefs and walks from the menu through the selection scene into a game scene.
 * Shoot and WaitFor are built on Run and are used by the later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One short test for each part of the game, then the rules they rest on; each drives the example's scenes
// and commands, from a fresh PLAYERPREFS file and a fresh GameManager.
public class GameTests
{
    StringWriter log = new StringWriter();
    /// <summary>
    /// GetTempFileName creates an empty file, so each test starts with no saved keys.
    /// </summary>
    string prefs = Path.GetTempFileName();

    public GameTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        // Sets the private static field named instance to null, so the next GameManager.Instance
        // call creates a fresh one.
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Debug.Log and Application.OpenURL write to the console, so the log captures them for the
        // asserts.
        Console.SetOut(log);
    }

    string Play(params string[] commands)
    {
        string status = Program.Begin();
        foreach (string command in commands) status = Program.Run(command);
        return status;
    }

    string Level(int level, params string[] commands)
    {
        // "firsttime=1" marks the first launch as done. The selection command is one below the
        // level, so level 7 sends "loadlevel6". "wait 2" covers the selection scene's loading
        // delay, which the selection test shows ends between 1.4 s and 1.6 s.
        File.WriteAllText(prefs, "firsttime=1\ngamelevel=" + level + "\n");
        return Play(new[] { "Play", level == 1 ? "loadlevel" : "loadlevel" + (level - 1), "wait 2" }.Concat(commands).ToArray());
    }

    string Shoot(string animal)
    {
        Program.Run("aim " + animal);
        return Program.Run("shoot");
    }

    void WaitFor(Func<bool> seen)
    {
        // Checks up to 3000 frames, 60 s of game time at timeScale 1, one frame at a time; it
        // never fails by itself, so the assert that follows carries the check.
        for (int i = 0; i < 3000 && !seen(); i++) Program.Run("wait 0.02");
    }

    [Fact]
    public void MainMenu()
    {
        Assert.Contains("mainmenu(0,-0.46) selection(0,-1.28) rateus(0,-1.98)", Play("wait 3"));
        Program.Run("Rateus");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
        Program.Run("key Escape");
        string status = Program.Run("wait 1");
        Assert.Contains("ExitDialog(0,0)", status);
        Assert.DoesNotContain("mainmenu", status);
        Program.Run("nobtn");
        Assert.Contains("mainmenu(0,-0.46) selection(0,-1.28) rateus(0,-1.98) Mode(0,5) ExitDialog(13,0)", Program.Run("wait 1"));
        Program.Run("modeselect");
        Assert.Contains("Mode(0,0)", Program.Run("wait 1"));
        Program.Run("yesbtn");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void FirstLaunchSavesLevelOneAndLaterLaunchesKeepWhatWasWon()
    {
        // Without firsttime, the stored level is reset to 1 on launch; once that key exists, a
        // later launch keeps the saved value.
        File.WriteAllText(prefs, "gamelevel=4\n");
        Assert.Contains("saved 1", Play());
        PlayerPrefs.SetInt("gamelevel", 3);
        Assert.Contains("saved 3", Play());
    }

    [Fact]
    public void SelectionOpensReachedLevelsOnly()
    {
        File.WriteAllText(prefs, "firsttime=1\ngamelevel=2\n");
        // With gamelevel 2 saved, lock1 and lock2 are hidden, and the level already reads 3 after
        // "loadlevel2" while still in scene 1.
        Assert.Contains("scene 1 | level 1 saved 2 | lock3 lock4 lock5 lock6 lock7 lock8 |", Play("Play"));
        Program.Run("loadlevel2");
        Assert.Contains("scene 1 | level 3 saved 2 | lock3 lock4 lock5 lock6 lock7 lock8 |", Program.Run("wait 2"));
        Assert.Contains("scene 0", Program.Run("back"));
        Assert.Contains("scene 0", Play("Play", "key Escape"));
        Assert.Contains("pleaswait", Play("Play", "loadlevel1", "wait 1.4"));
        Assert.Contains("scene 2 | level 2", Program.Run("wait 0.2"));
    }

    [Fact]
    public void LevelStartsWithItsTimeAnimalsSceneryAndStory()
    {
        string status = Level(7);
        Assert.Contains("Timer 70 TotalKill 14 | story7 level7 ", status);
        Assert.Contains("Timer 66 TotalKill 14 | level7 ", Program.Run("wait 4"));
    }

    [Fact]
    public void ShotKillsWhatItHitsAndZoomToggles()
    {
        Level(1);
        // animal2 dies and the count falls from 4 to 3; a second shot at the dead animal, and a
        // shot at the fence, a trigger the ray skips, both leave it at 3.
        Assert.Contains("TotalKill 3", Shoot("animal2"));
        Assert.Contains("TotalKill 3", Shoot("animal2"));
        Assert.Contains("TotalKill 3", Shoot("fence"));
        Assert.Contains("fov 15", Program.Run("Zoom"));
        Assert.Contains("fov 60", Program.Run("Zoom"));
        Assert.Equal("no nothere to aim at", Program.Run("aim nothere"));
    }

    [Fact]
    public void LastKillWinsAndSavesTheNextLevel()
    {
        Level(1, "aim animal1", "shoot", "aim animal2", "shoot", "aim animal3", "shoot", "aim animal4");
        Assert.Contains("nextleveltext nextLevel ", Program.Run("shoot"));
        Assert.Equal("firsttime=1\ngamelevel=2\n", File.ReadAllText(prefs));
        Assert.Contains("scene 2 | level 2 saved 2 | Timer 60 TotalKill 5", Program.Run("nextlevel"));
    }

    [Fact]
    public void NoNextLevelAfterLevelEight()
    {
        Level(8);
        string status = "";
        for (int i = 1; i <= 18; i++) status = Shoot("animal" + i);
        Assert.Contains("nextleveltext", status);
        Assert.DoesNotContain(" nextLevel ", status);
    }

    [Fact]
    public void TimeOutEndsTheGame()
    {
        Level(1, "aim animal1", "shoot");
        string status = Program.Run("wait 65");
        // At 0 the dialog shows game over and timeScale becomes 0; a shot afterwards leaves the
        // count at 3.
        Assert.Contains("Timer 0 TotalKill 3 | level1 dilogbox(0,0) Gameovertext Replay ", status);
        Assert.EndsWith("timeScale 0", status);
        Assert.Contains("TotalKill 3", Shoot("animal2"));
        Assert.Contains("Timer 60 TotalKill 4", Program.Run("gamerestart"));
    }

    [Fact]
    public void AnimalAtTheFenceAttacks()
    {
        Level(1);
        Animation animal = GameObject.Find("animal1").GetComponent<Animation>();
        // animal1 walks one unit per second from z 28 toward the fence at z 10 and meets its
        // trigger once z is under 11, about 17 s after it starts.
        WaitFor(() => animal.IsPlaying("attack1"));
        Assert.True(GameObject.Find("siren").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("atack").GetComponent<AudioSource>().isPlaying);
        Assert.Contains(" alert ", Program.Run("wait 0.1"));
        Assert.DoesNotContain(" alert ", Program.Run("wait 0.1"));
        Assert.Contains("Gameovertext Replay", Program.Run("wait 1"));
    }

    [Fact]
    public void AttackEndsTheGameOnlyWhileAnimalsAreLeft()
    {
        Level(1, "aim animal2", "shoot", "aim animal3", "shoot", "aim animal4", "shoot");
        WaitFor(() => GameManager.Instance.gameover);
        Assert.DoesNotContain("Replay", Shoot("animal1"));
    }

    [Fact]
    public void AnimalAtTheVehicleStopsAndAttacks()
    {
        Level(7);
        GameObject animal = GameObject.Find("animal1");
        WaitFor(() => animal.GetComponent<Animation>().IsPlaying("attack"));
        float z = animal.transform.position.z;
        Assert.Contains("Gameovertext Replay", Program.Run("wait 1"));
        // The z after a further second equals the z when the attack began, so the animal stopped
        // at the vehicle.
        Assert.Equal(z, animal.transform.position.z);
    }

    [Fact]
    public void PauseResumeAndMenu()
    {
        Level(1, "wait 4", "gamepause", "wait 2");
        // The timer shows 56 after the 4 s wait and stays there through 4 s of pause at timeScale
        // 0.
        Assert.Contains("Timer 56 TotalKill 4 | level1 dilogbox(0,0) pauseleveltext Rsume | fov 60 | timeScale 0", Program.Run("wait 2"));
        Program.Run("gamersume");
        Assert.Contains("Timer 53 TotalKill 4 | level1 dilogbox(15.55,0)", Program.Run("wait 2"));
        Assert.Contains("scene 0", Program.Run("Menu"));
    }

    [Fact]
    public void VehicleTyresSpin()
    {
        Level(7);
        Transform tyre = GameObject.Find("tyre1").transform;
        float angle = tyre.eulerAngles.x;
        Program.Run("wait 0.02");
        // Each 0.02 s frame adds 10 degrees about x, compared to three decimal places.
        Assert.Equal(angle + 10, tyre.eulerAngles.x, 3);
    }
}

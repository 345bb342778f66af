/*
 * Runs one timed round of the shooting game. On scene start it reads
 * GameManager.Instance.gamelevel to pick the time limit, the target count, the level object and
 * the story popup. Each frame it counts down from laptime, updates the timer and remaining-target
 * labels, and ends the round. The round is won in gamewin when the kill count equals the target.
 * It is lost in gameOver when time runs out or another script sets GameManager.Instance.gameover.
 * Both endings hide the player, gun and HUD and slide dilogbox in with iTween; the pause, resume,
 * restart, menu and next-level handlers switch those objects back and set Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class Controlls : MonoBehaviour {

    /// <summary>
    /// Targets are enabled in index order by numofchicken(n), so the array needs at least as many
    /// entries as the largest count levelenabler passes (18).
    /// </summary>
    public GameObject[] chicken;
    public GameObject Gameovertext,nextleveltext,pauseleveltext;
    public GameObject dilogbox,nextLevel,Rsume,Replay;
    public GameObject Player,Player1,Player2;
	public GameObject gun,timevalue,tk2dcam,tk2dcam1,player1;
    /// <summary>
    /// Time limit in seconds, set by levelenabler from the level number (60, 70 or 75).
    /// </summary>
    public int laptime;
    /// <summary>
    /// Seconds left, recomputed each frame while GameManager.Instance.timerStart is true.
    /// </summary>
    public float timer = 0;
    GunHanddle gunHanddle;
    public GameObject[] story;
	public GameObject[] Levels;

	/// <summary>
	/// These are static so they survive scene reloads; Start sets both back to true so each loaded
	/// scene can fire one win (onetime) and one timeout game over (onetime1).
	/// </summary>
	public static bool onetime = true;
	public static bool onetime1 = true;
	void Start () {
		// The singleton outlives scene loads, so the previous round's game-over flag and kill
		// count are cleared before levelenabler sets up the new round.
		GameManager.Instance.gameover = false;
        GameManager.Instance.numofchickenkill = 0;
		levelenabler();
		GameManager.Instance.timerStart = true;
		onetime = true;
        onetime1 = true;
        gunHanddle = GetComponent<GunHanddle>();
	}
	
	void Update () {
        // Win check: fires once per scene when kills equal the target, unless a game over is
        // pending in GameManager.Instance.gameover.
        if (GameManager.Instance.numofchicken == GameManager.Instance.numofchickenkill && onetime &&
            !GameManager.Instance.gameover )
        {
            Debug.Log("************************************************");
            gamewin();
            onetime = false;
        }

        if ( GameManager.Instance.timerStart )
        {
            // Example: laptime 60 and 59.3 s since load gives 0.7, which CeilToInt shows as 1.
            timer = laptime - Time.timeSinceLevelLoad;
            GameObject.Find("Timer").GetComponent<tk2dTextMesh>().text = "" + Mathf.CeilToInt(timer);
            // Anything below 0.1 s counts as expired; onetime1 stops gameOver from running again
            // on later frames.
            if (timer < 0.1f && onetime1 )
            {
                Debug.Log("insidet he game over************************************");
                GameObject.Find("Timer").GetComponent<tk2dTextMesh>().text = "" + 0;
                gameOver();
                onetime1 = false;
           }

           // A game over raised by a collision script only counts while targets remain, and the
           // flag is cleared right away so it triggers gameOver once.
           if (GameManager.Instance.gameover && GameManager.Instance.numofchicken != GameManager.Instance.numofchickenkill)
		   {
                gameOver();
                GameManager.Instance.gameover = false;
            }
        }
		
		// Overrides the label written above in the same frame, so a late frame (timer -1.2,
		// CeilToInt -1) still shows 0.
		if (timer < 0.1f && GameManager.Instance.timerStart )
        {
            GameObject.Find("Timer").GetComponent<tk2dTextMesh>().text = "" + 0;
        }
        

        if ( GameManager.Instance.timerStart )
        {
            // Shows the targets remaining; for example, a target of 7 with 3 kills shows 4.
            GameObject.Find("TotalKill").GetComponent<tk2dTextMesh>().text = "" + (GameManager.Instance.numofchicken - GameManager.Instance.numofchickenkill );
        }
    }
    /// <summary>
    /// Ends the round as won: hides the level 7 and 8 player objects, the controls, gun and HUD,
    /// shows the next-level text and slides dilogbox in. It then advances progress and shows an ad
    /// through AdsHandler.
    /// </summary>
    public void gamewin()
    {
        if (GameManager.Instance.gamelevel == 7)
        {
            Player1.SetActive(false);

        }
        if (GameManager.Instance.gamelevel == 8)
        {
            Player2.SetActive(false);
        }
        Player.GetComponent<FPSInputControllerMobile>().enabled = false;
        nextleveltext.SetActive(true);
        GameManager.Instance.timerStart = false;
        Rsume.SetActive(false);
        Replay.SetActive(false);
        Gameovertext.SetActive(false);
        gun.SetActive(false);
        Player.SetActive(false);
        Player2.SetActive(false);
        player1.SetActive(false);
        timevalue.SetActive(false);
        pauseleveltext.SetActive(false);
        // Level 8 is treated as the last level here, so no Next Level button is offered.
        if (GameManager.Instance.gamelevel == 8)
        {
            nextLevel.SetActive(false);
        }
        else
        {
            nextLevel.SetActive(true);
        }
        iTween.MoveTo(dilogbox, iTween.Hash("x", 0, "time", 1, "islocal", true));
        // The current level advances only when it is at or below the highest unlocked level saved
        // under "gamelevel", and the saved value grows by one only when the new level passes it.
        // Example: saved 3 and winning level 3 gives gamelevel 4 and saves 4; replaying level 1
        // with 4 saved gives gamelevel 2 and leaves 4.
        if ( GameManager.Instance.gamelevel <= PlayerPrefs.GetInt ("gamelevel",1) )
        {
            GameManager.Instance.gamelevel++;
            if ( ( PlayerPrefs.GetInt ("gamelevel",1) ) < GameManager.Instance.gamelevel  )
            {
                PlayerPrefs.SetInt ("gamelevel",PlayerPrefs.GetInt ("gamelevel",1)+1);
            }
        }
        tk2dcam1.SetActive(false);
        AdsHandler.Instance.ShowChartboost();
    }
    
    /// <summary>
    /// Ends the round as lost. On levels other than 7 and 8 it disables the Gun component of the
    /// object found by the name M24_Semi. It hides the controls and HUD and shows Replay and the
    /// game-over text. After a 2 s delay it slides dilogbox in, and the tween's oncomplete calls
    /// StopGame to freeze time.
    /// </summary>
    void gameOver()
    {
        if (GameManager.Instance.gamelevel == 7)
        {
            Player1.SetActive(false);
        }
        if (GameManager.Instance.gamelevel == 8)
        {
            Player2.SetActive(false);
        }
        if (GameManager.Instance.gamelevel != 7 && GameManager.Instance.gamelevel != 8)
        {
            GameObject.Find("M24_Semi").GetComponent<Gun>().enabled = false;
        }
        Replay.SetActive(true);
        Player.GetComponent<FPSInputControllerMobile>().enabled = false;
        GameManager.Instance.timerStart = false;
        gun.SetActive(false);
        tk2dcam.SetActive(false);
        tk2dcam1.SetActive(false);
        player1.SetActive(false);
        timevalue.SetActive(false);
        
        nextLevel.SetActive(false);
        Rsume.SetActive(false);
        Gameovertext.SetActive(true);
        pauseleveltext.SetActive(false);
        nextleveltext.SetActive(false);

        iTween.MoveTo(dilogbox, iTween.Hash("x", 0, "oncomplete","StopGame" ,"onCompleteTarget",gameObject,"time", 1, "islocal", true,"delay",2.0f));
        AdsHandler.Instance.ShowAdmobInterstitial();
    }
    /// <summary>
    /// Undoes gamepause: restores the controls and HUD, re-enables the player object for the
    /// current level (Player only on levels 1–6), slides dilogbox back to x 15.55 and sets time
    /// scale back to 1.
    /// </summary>
    void gamersume()
    {
        GameManager.Instance.timerStart = true;
        Player.GetComponent<FPSInputControllerMobile>().enabled = true;
        if (GameManager.Instance.gamelevel == 7)
        {
            Player1.SetActive(true);
        }
        if (GameManager.Instance.gamelevel == 8)
        {
            Player2.SetActive(true);
        }
        if (GameManager.Instance.gamelevel == 1 || GameManager.Instance.gamelevel == 2 || GameManager.Instance.gamelevel == 3 || GameManager.Instance.gamelevel == 4 || GameManager.Instance.gamelevel == 5 || GameManager.Instance.gamelevel == 6)
        {
            Player.SetActive(true);
        }
        gun.SetActive(true);
        tk2dcam.SetActive(true);
        tk2dcam1.SetActive(true);
        timevalue.SetActive(true);
        iTween.MoveTo(dilogbox, iTween.Hash("x", 15.55, "oncomplete","","onCompleteTarget",gameObject));
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
    }
    /// <summary>
    /// Pauses the round: hides the players, gun and HUD, shows Resume and the pause text, and
    /// slides dilogbox in; the tween's oncomplete calls StopGame, so time freezes only after the 1
    /// s slide.
    /// </summary>
    void gamepause()
    {
        Player.SetActive(false);
        Player2.SetActive(false);
        player1.SetActive(false);
        Rsume.SetActive(true);
        gun.SetActive(false);
        tk2dcam.SetActive(false);
        tk2dcam1.SetActive(false);
        Player.GetComponent<FPSInputControllerMobile>().enabled = false;
        timevalue.SetActive(false);
        iTween.MoveTo(dilogbox, iTween.Hash("x", 0, "oncomplete", "StopGame", "onCompleteTarget", gameObject, "time", 1, "islocal", true));
        nextLevel.SetActive(false);
        Gameovertext.SetActive(false);
        nextleveltext.SetActive(false);
        pauseleveltext.SetActive(true);
        GameManager.Instance.timerStart = false;
        AdsHandler.Instance.ShowChartboost();
    }
    /// <summary>
    /// Target of the iTween oncomplete callbacks in gameOver and gamepause; time scale 0 halts
    /// scaled time, so the countdown and physics stop until a handler sets it back to 1.
    /// </summary>
    void StopGame()
    {
        GameManager.Instance.timerStart = false;
        Time.timeScale = 0.0f;
        AudioListener.pause = false;
    }
    /// <summary>
    /// Reloads the current scene; Start then rebuilds the round from
    /// GameManager.Instance.gamelevel.
    /// </summary>
    void gamerestart()
    {
        GameManager.Instance.timerStart = true;
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Time scale is global and would stay 0 in the next scene, so it is reset before scene 0
    /// loads.
    /// </summary>
    void Menu()
    {
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Reloads the same scene rather than another one: gamewin has already advanced
    /// GameManager.Instance.gamelevel when its progress rule allowed it, so levelenabler in the new
    /// Start sets up that level.
    /// </summary>
    void nextlevel()
    {
        GameManager.Instance.timerStart = true;
        Time.timeScale = 1.0f;
        AudioListener.pause = false;
        Player.GetComponent<FPSInputControllerMobile>().enabled = true;
        Application.LoadLevel(Application.loadedLevel); 
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so while time scale is 0 the popup stays shown until time
    /// resumes.
    /// </summary>
    IEnumerator shownotification(GameObject gamobject)
    {
        gamobject.SetActive(true);
        yield return new WaitForSeconds(4.0f);
        gamobject.SetActive(false);
    }

    /// <summary>
    /// Maps gamelevel to the round setup: the time limit, the target count that the win check
    /// compares kills against, Levels[gamelevel - 1], the first n chicken objects and
    /// story[gamelevel - 1]. Levels 9 and 10 set only the limit, the count and the story. Any other
    /// value leaves laptime at its Inspector value and the count from the last round.
    /// </summary>
    void levelenabler()
    {
        if(GameManager.Instance.gamelevel == 1)
        {
            laptime = 60;
            GameManager.Instance.numofchicken = 4;
            numofchicken(4);
            Levels[0].SetActive (true);
            StartCoroutine(shownotification(story[0]));
        }
        else if(GameManager.Instance.gamelevel == 2)
        {
            laptime = 60;
            Levels[1].SetActive(true);
            GameManager.Instance.numofchicken = 5;
            numofchicken(5);
            StartCoroutine(shownotification(story[1]));
        }
        else if(GameManager.Instance.gamelevel == 3)
        {
            laptime = 60;
            Levels[2].SetActive (true);
            GameManager.Instance.numofchicken = 7;
            numofchicken(7);
            StartCoroutine(shownotification(story[2]));
        }
        else if(GameManager.Instance.gamelevel == 4)
        {
            laptime = 60;

            Levels[3].SetActive (true);
            GameManager.Instance.numofchicken = 8;
            numofchicken(8);
            StartCoroutine(shownotification(story[3]));
        }
        else if(GameManager.Instance.gamelevel == 5)
        {
            laptime = 60;

            Levels[4].SetActive (true);
            GameManager.Instance.numofchicken = 9;
            numofchicken(9);
            StartCoroutine(shownotification(story[4]));
        }
        else if(GameManager.Instance.gamelevel == 6)
        {
            laptime = 60;
            Levels[5].SetActive (true);
            numofchicken(12);
            GameManager.Instance.numofchicken =12;
            StartCoroutine(shownotification(story[5]));
        }
        else if (GameManager.Instance.gamelevel == 7)
        {
            laptime = 70;
            Levels[6].SetActive(true);
            numofchicken(14);
            GameManager.Instance.numofchicken = 14;
            StartCoroutine(shownotification(story[6]));
        }
        else if (GameManager.Instance.gamelevel == 8)
        {
            laptime = 75;
            Levels[7].SetActive(true);
            numofchicken(18);
            GameManager.Instance.numofchicken = 18;
            StartCoroutine(shownotification(story[7]));
        }
        else if (GameManager.Instance.gamelevel == 9)
        {
            laptime = 60;
            GameManager.Instance.numofchicken = 45;
            StartCoroutine(shownotification(story[8]));
        }
        else if (GameManager.Instance.gamelevel == 10)
        {
            laptime = 60;
            GameManager.Instance.numofchicken =30;
            StartCoroutine(shownotification(story[9]));
        }
    }
    
    /// <summary>
    /// Forwards to the GunHanddle fetched in Start, so that component must sit on this same object.
    /// </summary>
    void shoot()
    {
        Debug.Log("*****************shot");
        gunHanddle.Shoot();

    }
    void Zoom()
    {
        Debug.Log("*****************zoom");
        gunHanddle.ZoomToggle();
    }
    /// <summary>
    /// Activates chicken[0] through chicken[num - 1]; a num larger than the array length throws
    /// IndexOutOfRangeException.
    /// </summary>
    void numofchicken(int num)
    {
        for (int i = 0; i < num; i++)
        {
            chicken[i].SetActive(true);
        }
    }
}

/*
 * Runs the level selection screen. Start shows a lock object over each level above the highest
 * unlocked level saved under "gamelevel". Each loadlevelN handler writes its level into
 * GameManager.Instance.gamelevel and loads the play scene only if that level is unlocked. Loading
 * shows a wait panel, destroys the object named "sound" and switches to scene 2 after 1.5 s; the
 * screen also asks AdsHandler to show or set up ads on entry, on loading and on going back.
 */
using UnityEngine;
using System.Collections;

public class SelectioScript : MonoBehaviour {

    int i;
    string track = "lock";

    public GameObject pleaswait;

    bool AllowtoenterScene;

    void Start()
    {
        Debug.Log("" + PlayerPrefs.GetInt("gamelevel", 1));

        // Lock objects are found by the names lock1 to lock8; with 3 saved, lock1–lock3 are hidden
        // and lock4–lock8 are shown. Find only returns active objects, so each lock must be active
        // when the scene starts.
        for ( i = 1 ;  i  < 9 ; i ++)
        {
            
                if (i <= PlayerPrefs.GetInt("gamelevel", 1))
                {
                    GameObject.Find(track + i).SetActive(false);
                }
                else
                {
                    GameObject.Find(track + i).SetActive(true);
                }
            
        }
        pleaswait.SetActive(false);
        showad();
    }

    void Update()
    {
        if ( Input.GetKey ( KeyCode.Escape) )
        {
            // Goes back to the scene whose build index is one below this one.
            Application.LoadLevel ( Application.loadedLevel - 1 );
        }
    }

    void loadlevel()
    {
            // The level is written to the singleton before the unlock check, so a refused press
            // still leaves gamelevel changed.
            GameManager.Instance.gamelevel = 1;
            
            if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
            {

                load();
            }
    }
    void loadlevel1()
    {
        GameManager.Instance.gamelevel = 2;
            
            if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
            {
                load();
            }
    }

    void loadlevel2()
    {
        GameManager.Instance.gamelevel = 3;
       
            if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
            {
                load();
            }
    }

    void loadlevel3()
    {
        GameManager.Instance.gamelevel = 4;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }
    }
    void loadlevel4()
    {
        GameManager.Instance.gamelevel = 5;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }
    }
    void loadlevel5()
    {
        GameManager.Instance.gamelevel = 6;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }
        
    }
    void loadlevel6()
    {
        GameManager.Instance.gamelevel = 7;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }
    
    }
    void loadlevel7()
    {
        GameManager.Instance.gamelevel = 8;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }

    }
    void loadlevel8()
    {
        GameManager.Instance.gamelevel = 9;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }

    }
    void loadlevel9()
    {
        GameManager.Instance.gamelevel = 10;
        if (GameManager.Instance.gamelevel <= PlayerPrefs.GetInt("gamelevel", 1))
        {
            load();
        }
       
    }
    /// <summary>
    /// The scene change waits 1.5 s in a coroutine, so the wait panel shown here is visible before
    /// scene 2 loads.
    /// </summary>
    void load()
    {
        pleaswait.SetActive(true);
        StartCoroutine(loadscene());
        Destroy(GameObject.Find("sound"));
        AdsHandler.Instance.InitializeAdmobBanner();
    }
    void showad()
    {
        AdsHandler.Instance.ShowAdmobInterstitial();
    }
    IEnumerator loadscene()
    {
        yield return new WaitForSeconds ( 1.5f );
        Application.LoadLevel(2);
    }
    void back()
    {
        Application.LoadLevel(0);
        AdsHandler.Instance.InitializeAdmobBanner();
    }
}

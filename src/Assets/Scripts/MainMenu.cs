/*
 * Runs the main menu: three panels slide into place one after another, the buttons open store
 * pages, the mode panel or the play scene, and Escape opens an exit dialog.
 * GameManager.Instance.ismenuclickable acts as a lock. It is set while the exit dialog or mode
 * panel is shown, and every button except the dialog's yes and no does nothing while it is set.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
    public GameObject mainmenu,selection,rateus;
	void Start () {
        // Durations of 1, 2 and 3 s make the panels arrive one after another.
        iTween.MoveTo(mainmenu, iTween.Hash("y", -0.46f, "time", 1, "islocal", true));
        iTween.MoveTo(selection, iTween.Hash("y", -1.28f, "time", 2, "islocal", true));
        iTween.MoveTo(rateus, iTween.Hash("y", -1.98f, "time", 3, "islocal", true));
	}
	
	void Update () {
        // GetKey is true on every frame the key is held; the flag lets only the first of those
        // frames open the dialog.
        if (Input.GetKey(KeyCode.Escape) )
        {
            if (!GameManager.Instance.ismenuclickable)
            {
                GameManager.Instance.ismenuclickable = true;
                ExitDiaog();
            }
        }
	}

    void morefun()
    {
        if (!GameManager.Instance.ismenuclickable)
        {
            Application.OpenURL("https://play.google.com/store/search?q=ExampleStudio");
        }
    }

    void Play()
    {
        if (!GameManager.Instance.ismenuclickable)
        {
            Application.LoadLevel(1);
        }
    }

    void modeselect()
    {
        if (!GameManager.Instance.ismenuclickable)
        {
            iTween.MoveTo(GameObject.Find("Mode"), iTween.Hash("y", 0.0f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce));
            GameManager.Instance.ismenuclickable = true;
        }
    }

    void Rateus()
    {
        if (!GameManager.Instance.ismenuclickable)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
        }
    }

    void MoreFun()
    {
        if (!GameManager.Instance.ismenuclickable)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        }
    }

    void ExitDiaog()
    {
        iTween.MoveTo(GameObject.Find("ExitDialog"), iTween.Hash("x", 0.0f, "time", 0.5f, "easeType", iTween.EaseType.linear));
        mainmenu.SetActive(false);
        selection.SetActive(false);
        rateus.SetActive(false);
    }

    void yesbtn()
    {
        Application.Quit();
    }

    /// <summary>
    /// Clears the lock, slides the dialog back off to x 13 and shows again the panels that
    /// ExitDiaog hid.
    /// </summary>
    void nobtn()
    {
        GameManager.Instance.ismenuclickable = false;
        iTween.MoveTo(GameObject.Find("ExitDialog"), iTween.Hash("x", 13.0f, "time", 0.5f, "easeType", iTween.EaseType.linear));
        mainmenu.SetActive(true);
        selection.SetActive(true);
        rateus.SetActive(true);

    }
}

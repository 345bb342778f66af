/*
 * On the first launch, sets the "firsttime" flag and saves 1 as the highest unlocked level, which
 * SelectioScript and Controlls read.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {	
    void Start () {
		if (!PlayerPrefsX.GetBool("firsttime", false))
	    {
	        PlayerPrefsX.SetBool("firsttime", true);
			PlayerPrefs.SetInt("gamelevel",1);
	    }
	}
}

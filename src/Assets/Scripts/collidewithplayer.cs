/*
 * Reacts to objects entering this trigger. An entry by an object whose name contains "BOAR" plays
 * the "atack" sound, and 0.2 s later GameManager.Instance.gameover is set for Controlls to show
 * the game-over screen. When this object is tagged "fence" and the entering one is tagged "boar",
 * the boar's parent plays "attack1" and a siren sounds while alerttext blinks.
 */
using UnityEngine;
using System.Collections;

public class collidewithplayer : MonoBehaviour {
    public GameObject siren,alerttext;

    // Use this for initialization
    void Start () {
        // Replaces any Inspector value with the scene object named "siren".
        siren = GameObject.Find("siren");
        alerttext.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("the name which cliide"+other.gameObject.name);
        // The flag is checked only on entry, so several entries within the 0.2 s window each start
        // a coroutine that sets the same flag.
        if (other.gameObject.name.Contains("BOAR") && !GameManager.Instance.gameover)
        {
            StartCoroutine(gameover());
        }
        if (gameObject.tag == "fence" && other.gameObject.tag == "boar")
        {
           other.gameObject.transform.parent.GetComponent<Animation>().Play ("attack1");
            
            StartCoroutine(loadsiren());
            // Shrinks the fence collider's depth to 0.1 while keeping its width and height.
            gameObject.GetComponent<BoxCollider>().size = new Vector3(gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y, 0.1f);
        }
    }
    IEnumerator gameover()
    {
        GameObject.Find("atack").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
        GameManager.Instance.gameover = true;
    }
    IEnumerator loadsiren()
    {
        
        siren.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(loadbloodsplash());
    }

    /// <summary>
    /// Three blinks of 0.1 s on and 0.1 s off, about 0.6 s in all, then the siren started by
    /// loadsiren is stopped.
    /// </summary>
    IEnumerator loadbloodsplash()
    {

        alerttext.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        alerttext.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        alerttext.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        alerttext.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        alerttext.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        alerttext.SetActive(false);
        siren.GetComponent<AudioSource>().Stop();
    }
}

/*
 * Ends the round when an object whose name contains "Model_Cars" enters this trigger. That
 * object's parent plays "attack", loses its Enemy component and turns toward this object.
 * GameManager.Instance.gameover is then set so Controlls shows the game-over screen.
 */
using UnityEngine;

public class Gameoverlevel7 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("hahahahahahah/ the name is"+other.gameObject.name);
        if (other.gameObject.name.Contains("Model_Cars"))
        {

            other.gameObject.transform.parent.GetComponent<Animation>().Stop();
            other.gameObject.transform.parent.GetComponent<Animation>().Play("attack");
                    Destroy(other.gameObject.transform.parent.GetComponent<Enemy>());
            other.gameObject.transform.parent.LookAt ( gameObject.transform );
            other.gameObject.transform.parent.eulerAngles = new Vector2 (0,other.gameObject.transform.parent.transform.position.y );
            GameManager.Instance.stop = false;
             GameManager.Instance.gameover = true;
        }
    }
}

using UnityEngine;

public class RotateTyre : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // 500 degrees a second about x; one 0.02 s frame turns it 10.
        transform.Rotate(Vector3.right * Time.deltaTime*500);
    }
}

using UnityEngine;

public class touchOfMulti : MonoBehaviour {

    RaycastHit2D hit;
    GameObject gob;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
 	}
}

using UnityEngine;

public class raysRotate : MonoBehaviour {

	// Use this for initialization
	Quaternion rot;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns clockwise at 20 degrees per second, independent of frame rate.
		transform.Rotate(new Vector3(0,0,-20) * Time.deltaTime);
	
	}
}

using UnityEngine;

public class CID_PID : MonoBehaviour {

    //Your keys parameter

    public static int CID;
    public static int PID;

    

	// Use this for initialization
	void Start () {
  		// Assigned in Start, so any reader running earlier sees zero.
  		CID = 10003; // put your CID here
       		PID = 0; // put your PID here
	}
	
}

/*
 * Writes fixed about-page text into the attached TextMesh once at startup, and both branches of
 * the CID_PID.CID check build the same text. The static tm keeps the most recently started
 * instance's TextMesh.
 */
using UnityEngine;

public class aboutPageDescription : MonoBehaviour {
	
	public static TextMesh tm;
	string restText;
	public static int CID;
	public static int PID;

	// Use this for initialization
	void Start () {
		tm = gameObject.GetComponent<TextMesh> ();

		if (CID_PID.CID == 10003) {
			restText = "crazy wrestle fun\n\n" +
				"License Version 1.2\n" +
				"Powered by Northwind Studio\n" +
				"Email:\ncontact@studio.example";
		} else {
			restText = "crazy wrestle fun\n\n" +
				"License Version 1.2\n" +
				"Powered by Northwind Studio\n" +
				"Email:\ncontact@studio.example";
		}
	
		tm.text = restText;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

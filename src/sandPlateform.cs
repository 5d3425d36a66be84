/*
 * Spawns one of two prefabs at the contact point when a leg named leftLeg or rightLeg hits this
 * platform, but only while that player's static foot flag is true.
 */
using UnityEngine;

public class sandPlateform : MonoBehaviour {

	// Use this for initialization
	public Transform explosionPrefab1;
	public Transform explosionPrefab2;
	/// <summary>
	/// Static, so it is shared by every platform and reset to true whenever one starts.
	/// </summary>
	public static bool sandPlateformActive = true;
	void Start () {
		sandPlateformActive = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D (Collision2D col) {
		if(col.gameObject.name == "leftLeg")
		{
			if(player1control.foot1 == true)
			{
				ContactPoint2D contact = col.contacts[0];
				// Only the first contact is used. The prefab's up axis is turned to match the
				// surface normal.
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 pos = contact.point;
				Instantiate(explosionPrefab1, pos, rot);
			
			}	
		}
		if(col.gameObject.name == "rightLeg")
		{
			if(player2Control.foot2 == true)
			{
			ContactPoint2D contact = col.contacts[0];
				Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 pos = contact.point;
				Instantiate(explosionPrefab2, pos, rot);
			}
		}
	}
}

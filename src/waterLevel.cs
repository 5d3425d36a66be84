using UnityEngine;

public class waterLevel : MonoBehaviour {

	// Use this for initialization
	public static bool activeWaterPlateform = false;
	Vector3 pos;
	BoxCollider2D box;
	float speed = 0.2f;
	void Start () {
		box = GetComponent<BoxCollider2D>();
		box.isTrigger = false;
		pos = new Vector3(0,-8.5f,0);
		activeWaterPlateform = false;
	}
	
	// Update is called once per frame
	void Update () {
        
            
		// Rises at 0.2 units per second until above -4.15. Starting from y = -8.5, that would take
		// about 22 seconds.
		if(transform.position.y <= -4.15)
		{
			transform.Translate(Vector3.up * speed * Time.deltaTime);
			Debug.Log(pos);
		}
		
	}
	//make water plateform collider execute for one sec
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.name == "leftLeg" || col.gameObject.name == "rightLeg")
		{
			// After a leg touches, the collider becomes a trigger and feet pass through. Nothing
			// in this class turns it back.
			box.isTrigger = true;
			activeWaterPlateform = true;
			Debug.Log("water");	
		}
	}
}

using UnityEngine;

public class homeWallDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Applies an upward impulse of 80 on each contact with a Player-tagged body. The speed
			// gained is 80 divided by that body's mass.
			col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,80),ForceMode2D.Impulse);  
		}
	}
}

/*
 * Spawns a water prefab every delayTimer seconds, at a random x from -7.5 to 7.5 and within -0.2
 * to +0.25 of this object's y.
 */
using UnityEngine;

public class waterDrop : MonoBehaviour {
	public GameObject water;
	float timer;
	public float maxPos = 7.5f;
	public float delayTimer = 2;
	
	// Use this for initialization
	void Start () {
		timer = delayTimer;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if(timer <= 0)
		{
			Vector3 pos = new Vector3(Random.Range(-7.5f,7.5f),Random.Range((transform.position.y-0.2f),(transform.position.y+0.25f)),(transform.position.z));
			Instantiate(water,pos ,transform.rotation);
			// Resetting rather than adding discards any overshoot, so the intervals are at least
			// delayTimer.
			timer = delayTimer;	
		}
	}
}

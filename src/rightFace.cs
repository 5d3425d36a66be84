/*
 * Detects when the right face hits a wall first and marks it with face2hit and an explosion.
 * leftFace reads that flag, adds the point to count1 and runs the rest of the round.
 */
using UnityEngine;

public class rightFace : MonoBehaviour {

    public static bool face2hit = false;
    public static int count2;

    bool hitOnce;
    public  Transform explosionPrefab;
	// Use this for initialization
	void Start () {
        face2hit = false;
        hitOnce = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && hitOnce == false)
        {
            // If the left face has already hit, this contact is ignored but still uses up hitOnce.
            if (leftFace.face1hit == false)
            {
                face2hit = true;
                ContactPoint2D contact = col.contacts[0];
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
                Vector3 pos = contact.point;
                Instantiate(explosionPrefab, pos, rot);
            }
            hitOnce = true;
        }
    }
}

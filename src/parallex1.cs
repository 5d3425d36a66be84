using UnityEngine;

public class parallex1 : MonoBehaviour {

    public static Vector3 offSet;

    Vector3 playerPos;
	// Use this for initialization
	void Start () {
        playerPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Distance moved along x since Start, read by parallex.
        offSet.x = transform.position.x - playerPos.x;
	}
}

using UnityEngine;

public class parallex : MonoBehaviour {

    Vector3 pos;
	// Use this for initialization
	void Start () {
        pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Lerp clamps t to 1, so x moves -offSet.x/5 from its start. An offset of 10 gives -2.
        transform.position = Vector3.Lerp(pos, pos + new Vector3(-parallex1.offSet.x/5, 0,0), 2);
	}
}

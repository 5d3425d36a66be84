using UnityEngine;

public class footPrint : MonoBehaviour {
    
    int frameCount;
    Quaternion rotFoot;

	// Use this for initialization
	void Start () 
    {

        frameCount = 0;
        rotFoot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Reset every frame so the print stays upright.
        transform.rotation = Quaternion.identity;
	    // Destroyed on the 101st Update, so its lifetime varies with frame rate.
	    if(frameCount >= 100)
        {
            Destroy(gameObject);
        }
        frameCount++;
	}
}

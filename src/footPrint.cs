using UnityEngine;

public class footPrint : MonoBehaviour {
    
    int i;
    Quaternion rotFoot;

	// Use this for initialization
	void Start () 
    {

        i = 0;
        rotFoot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
	    if(i >= 100)
        {
            Destroy(gameObject);
        }
        i++;
	}
}

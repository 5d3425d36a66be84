using UnityEngine;

public class waterDropDestroy : MonoBehaviour {
	int i;
	
	void Start () {
		i = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(i >= 60)
		{
			Destroy(gameObject);
		}
		i++;
	}
}

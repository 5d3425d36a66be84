using UnityEngine;

public class waterDropDestroy : MonoBehaviour {
	int frameCount;
	
	void Start () {
		frameCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// A drop lives for 61 Update calls, so its time on screen varies with frame rate.
		if(frameCount >= 60)
		{
			Destroy(gameObject);
		}
		frameCount++;
	}
}

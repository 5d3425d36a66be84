using UnityEngine;

public class backAboutPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Fires only if this object has a Collider.
	/// </summary>
	void OnMouseUp() {
		Application.LoadLevel ("homePage");
	}

}

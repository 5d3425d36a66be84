/*
 * Runs a match scene: each load shows one of nine background prefabs in turn, and a pause freezes
 * six Rigidbody2D objects by making them kinematic while an Animator opens the pause dialog.
 * resume() plays the close animation, and Update unfreezes the bodies 60 frames later. While
 * leftFace.face1HitPause is set, Update freezes the bodies every frame and both pause paths are
 * ignored. restartGame and home load a scene and reset static counters and flags on the face and
 * player classes.
 */
using UnityEngine;

public class gamePageManager : MonoBehaviour {
	public GameObject gm1;
	public GameObject gm2;

	public GameObject gm3;
	public GameObject gm4;

	public GameObject gm5;
	public GameObject gm6;

	public GameObject pauseDialog;

	public GameObject BG1;
	public GameObject BG2;
	public GameObject BG3;
	public GameObject BG4;
	public GameObject BG5;
	public GameObject BG6;
	public GameObject BG7;
	public GameObject BG8;
	public GameObject BG9;


	/// <summary>
	/// Static, so the count survives scene reloads; Start increments it before choosing, so the
	/// first load gets 1.
	/// </summary>
	static int backgroundNumber = 0;

	/// <summary>
	/// Set true by either pause path and cleared only when the delayed resume completes in Update,
	/// not by resume() itself.
	/// </summary>
	public static bool pause;
	bool waitResume = false;
	int resumeFrames;
	int k = 0;

	// Use this for initialization
	void Start () {
		k = 0;
		backgroundNumber++;

		pause = false;
		waitResume = false;
		// Keeps the dialog's Animator off until a pause enables it and plays pauseDialogOpen.
		pauseDialog.GetComponent<Animator> ().enabled = false;
	
		// Loads one to nine show BG1 to BG9. Load nine resets backgroundNumber to 0, so load ten shows
		// BG1 again.
		if (backgroundNumber == 1) {
			Instantiate (BG1);
		} else if (backgroundNumber == 2) {
			Instantiate (BG2);
		} else if (backgroundNumber == 3) {
			Instantiate (BG3);
		} else if (backgroundNumber == 4) {
			Instantiate (BG4);
		} else if (backgroundNumber == 5) {
			Instantiate (BG5);
		} else if (backgroundNumber == 6) {
			Instantiate (BG6);
		} else if (backgroundNumber == 7) {
			Instantiate (BG7);
		} else if (backgroundNumber == 8) {
			Instantiate (BG8);
		} else if (backgroundNumber == 9) {
			Instantiate (BG9);
			backgroundNumber = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (waitResume == true) {
			// Counts Updates after resume(): starting from 0, the bodies unfreeze on the 61st
			// Update. Because the increment below runs after the reset, the counter is left at 1
			// for the next wait.
			if (resumeFrames >= 60) {
				pause = false;

				gm1.GetComponent<Rigidbody2D> ().isKinematic = false;
				gm2.GetComponent<Rigidbody2D> ().isKinematic = false;

				gm3.GetComponent <Rigidbody2D> ().isKinematic = false;
				gm4.GetComponent <Rigidbody2D> ().isKinematic = false;

				gm5.GetComponent <Rigidbody2D> ().isKinematic = false;
				gm6.GetComponent <Rigidbody2D> ().isKinematic = false;

				resumeFrames = 0;
				waitResume = false;
			}
			resumeFrames++;
		}

		// Re-applies the freeze every frame the flag is set; in this class the bodies become
		// non-kinematic again only through the resume countdown above.
		if (leftFace.face1HitPause) {
			gm1.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm2.GetComponent <Rigidbody2D> ().isKinematic = true;

			gm3.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm4.GetComponent <Rigidbody2D> ().isKinematic = true;

			gm5.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm6.GetComponent <Rigidbody2D> ().isKinematic = true;
		}

		if (Input.GetKeyDown (KeyCode.Escape) && leftFace.face1HitPause == false) {
			Debug.Log ("puse");
			pause = true;
			gm1.GetComponent<Rigidbody2D> ().isKinematic = true;
			gm2.GetComponent<Rigidbody2D> ().isKinematic = true;

			gm3.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm4.GetComponent <Rigidbody2D> ().isKinematic = true;

			gm5.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm6.GetComponent <Rigidbody2D> ().isKinematic = true;

			pauseDialog.GetComponent<Animator> ().enabled = true;
			pauseDialog.GetComponent<Animator> ().Play ("pauseDialogOpen");
		}
	
	}

	public void touch1On(){
		Debug.Log ("on");
	}

	public void touch1Off(){
		Debug.Log ("off");
	}

	public void pauseGame()
	{
		if (leftFace.face1HitPause == false) {
			Debug.Log ("puse");
			pause = true;
			gm1.GetComponent<Rigidbody2D> ().isKinematic = true;
			gm2.GetComponent<Rigidbody2D> ().isKinematic = true;

			gm3.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm4.GetComponent <Rigidbody2D> ().isKinematic = true;

			gm5.GetComponent <Rigidbody2D> ().isKinematic = true;
			gm6.GetComponent <Rigidbody2D> ().isKinematic = true;

			pauseDialog.GetComponent<Animator> ().enabled = true;
			pauseDialog.GetComponent<Animator> ().Play ("pauseDialogOpen");
		}
	}

	public void resume()
	{
		// Only starts the countdown; the bodies stay frozen until Update reaches 60.
		waitResume = true;
		pauseDialog.GetComponent<Animator> ().enabled = true;
		pauseDialog.GetComponent<Animator> ().StopPlayback ();
		pauseDialog.GetComponent<Animator> ().Play ("pauseDialogClose");
	}

	public void restartGame()
	{
		Application.LoadLevel ("gamePage");
		// These resets still run in this call after the load is requested.
		leftFace.count1 = 0;
		rightFace.count2 = 0;
		player1control.st1 = false;
		player2Control.st2 = false;
	}

	public void home()
	{
		Application.LoadLevel ("homePage");
		leftFace.count1 = 0;
		rightFace.count2 = 0;
		player1control.st1 = false;
		player2Control.st2 = false;
	}

}

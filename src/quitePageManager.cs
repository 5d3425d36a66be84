using UnityEngine;

public class quitePageManager : MonoBehaviour {

    public GameObject gm;
    int closeFrames;
    bool closeYes, closeNo;
	// Use this for initialization
	void Start () {
        gm.GetComponent<Animator>().enabled = true;
        gm.GetComponent<Animator>().Play("quiteDialogOpen");
        closeFrames = 0;
        closeYes = false;
        closeNo = false;
	}
	
	// Update is called once per frame
	void Update () {
        // closeFrames counts 70 frames after a choice so the close animation can play before quitting
        // or going home. Both paths share closeFrames.
        if(closeYes == true){
            if (closeFrames >= 70)
            {
                Application.Quit();
            }
            closeFrames++;
        }
        if (closeNo == true)
        {
            if (closeFrames >= 70)
            {
                Application.LoadLevel("homePage");
            }
            closeFrames++;
        }
	}

    public void yes()
    {
        gm.GetComponent<Animator>().StopPlayback();
        gm.GetComponent<Animator>().Play("quiteDialogClose");
        closeYes = true;
    }
    public void no()
    {
        gm.GetComponent<Animator>().StopPlayback();
        gm.GetComponent<Animator>().Play("quiteDialogClose");
        closeNo = true;
    }

    /// <summary>
    /// rateIt can return null for an unhandled CID.
    /// </summary>
    public void like()
    {
        Application.OpenURL(CID_PID_DefaultData.rateIt());
    }
}

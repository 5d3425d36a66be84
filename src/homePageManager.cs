/*
 * Runs the home menu: it starts two leg animations, sends the buttons and Escape to other scenes,
 * and records the chosen mode in static flags that the game scene reads after it loads.
 */
using UnityEngine;

public class homePageManager : MonoBehaviour {

    public static bool onePlayer = false;
    public static bool twoPlayer;

    public GameObject gm1, gm2;
	// Use this for initialization
	void Start () {
        // Both mode flags are cleared on each return home, so an earlier choice does not carry
        // over.
        onePlayer = false;
        twoPlayer = false;

        gm1.GetComponent<Animator>().enabled = true;
        gm1.GetComponent<Animator>().Play("legAnime");

        gm2.GetComponent<Animator>().enabled = true;
        gm2.GetComponent<Animator>().Play("legAnime1");
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("quitPage");
        }
	}

    public void exit()
    {
        Application.LoadLevel("quitPage");
    }

    public void moreGame()
    {
        Application.OpenURL(CID_PID_DefaultData.moreApps());
    }

    public void about()
    {
        Application.LoadLevel("aboutPage");
    }
    public void sound()
    {
        AudioListener.pause = !AudioListener.pause;
    }
    public void PlayerOne()
    {
        Application.LoadLevel("gamePage");
        // The flag is static, so it survives the scene load; player1control, touchButtonScript and
        // winnerManager read it in the next scenes.
        onePlayer = true;
    }
    public void PlayerTwo()
    {
        Application.LoadLevel("gamePage");
        twoPlayer = true;
    }
}

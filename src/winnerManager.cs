/*
 * Runs the winner page: it plays the dialog, labels the result from the final scores and draws
 * stars for the winning margin every frame. The Home and Restart buttons play the close animation
 * and set a flag. After 100 more frames, Update loads the chosen scene and clears the static
 * scores and start flags so the next match begins from zero.
 */
using UnityEngine;

public class winnerManager : MonoBehaviour {

    public GameObject gm;
    public GameObject star1, star2, star3, star4, star5;
    public GameObject star21, star22, star23, star24, star25;

    /// <summary>
    /// homeBool and restartBool record which button was pressed, and both use the same closeFrames
    /// counter.
    /// </summary>
    bool homeBool, restartBool;
    int closeFrames;
	// Use this for initialization
	void Start () {
        gm.GetComponent<Animator>().enabled = true;
        gm.GetComponent<Animator>().Play("winnerDialog");
        homeBool = false;
        restartBool = false;
        closeFrames = 0;

        // In one-player mode the left figure plays automatically, so a left win (count1 of 5)
        // counts as a loss for the player.
        if (homePageManager.onePlayer == true)
        {
            if (leftFace.count1 == 5)
            {
                gm.GetComponentInChildren<UILabel>().text = "You Lose";
            }
            else
            {
                gm.GetComponentInChildren<UILabel>().text = "You Win";
            }
        }
        else
        {
            // In two-player mode a count1 of 5 is a blue win, and any other result is reported as
            // a red win.
            if (leftFace.count1 == 5)
            {
                gm.GetComponentInChildren<UILabel>().text = "Blue Win";
            }
            else
            {
                gm.GetComponentInChildren<UILabel>().text = "Red Win";
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        // The stars are redrawn every frame from the static scores.
        showStar();
        if (homeBool == true)
        {
            // The 100 frames give the close animation time to play before the scene changes.
            if (closeFrames >= 100)
            {
                Application.LoadLevel("homePage");
                // Clearing the static scores and start flags here makes the next match start from
                // 0, and leftFace again waits for both players to act.
                leftFace.count1 = 0;
                rightFace.count2 = 0;
                player1control.st1 = false;
                player2Control.st2 = false;
            }
            closeFrames++;
        }
        if (restartBool == true)
        {
            if (closeFrames >= 100)
            {
                // Restart reloads the game scene directly and keeps the mode flags set on the home
                // page.
                Application.LoadLevel("gamePage");
                leftFace.count1 = 0;
                rightFace.count2 = 0;
                player1control.st1 = false;
                player2Control.st2 = false;
            }
            closeFrames++;
        }
	}

    public void home()
    {
        gm.GetComponent<Animator>().StopPlayback();
        // The close animation starts at once, but the scene change waits until Update has counted
        // closeFrames to 100.
        gm.GetComponent<Animator>().Play("winnerDialogClose");
        homeBool = true;
    }

    public void restartGame()
    {
        gm.GetComponent<Animator>().StopPlayback();
        gm.GetComponent<Animator>().Play("winnerDialogClose");
        restartBool = true;

    }

    /// <summary>
    /// Hides all ten stars, then fills one row with the winning margin: the left row when count1 is
    /// 5, otherwise the right row.
    /// </summary>
    void showStar()
    {
        star1.GetComponent<UISprite>().enabled = false; star2.GetComponent<UISprite>().enabled = false;
        star3.GetComponent<UISprite>().enabled = false; star4.GetComponent<UISprite>().enabled = false;
        star5.GetComponent<UISprite>().enabled = false; star21.GetComponent<UISprite>().enabled = false;
        star22.GetComponent<UISprite>().enabled = false; star23.GetComponent<UISprite>().enabled = false;
        star24.GetComponent<UISprite>().enabled = false; star25.GetComponent<UISprite>().enabled = false;

        if (leftFace.count1 == 5)
        {
            // leftFace moves to this page as soon as a score reaches 5, so the loser has at most 4
            // and the margin runs from 1 to 5. For example, 5 to 3 gives 2 stars.
            int margin = leftFace.count1 - rightFace.count2;

            if (margin == 1)
            {
                star1.GetComponent<UISprite>().enabled = true;

            }
            else if (margin == 2)
            {
                star1.GetComponent<UISprite>().enabled = true;
                star2.GetComponent<UISprite>().enabled = true;

            }
            else if (margin == 3)
            {

                star1.GetComponent<UISprite>().enabled = true;
                star2.GetComponent<UISprite>().enabled = true;
                star3.GetComponent<UISprite>().enabled = true;
            }
            else if (margin == 4)
            {
                star1.GetComponent<UISprite>().enabled = true;
                star2.GetComponent<UISprite>().enabled = true;
                star3.GetComponent<UISprite>().enabled = true;
                star4.GetComponent<UISprite>().enabled = true;

            }
            else if (margin == 5)
            {

                star1.GetComponent<UISprite>().enabled = true;
                star2.GetComponent<UISprite>().enabled = true;
                star3.GetComponent<UISprite>().enabled = true;
                star4.GetComponent<UISprite>().enabled = true;
                star5.GetComponent<UISprite>().enabled = true;
            }
        }

        else
        {
            // The right side follows the same rule: a count2 of 5 against a count1 of 1 gives a
            // margin of 4 and lights star21 to star24.
            int margin = rightFace.count2 - leftFace.count1;
            if (margin == 1)
            {
                star21.GetComponent<UISprite>().enabled = true;
            }
            else if (margin == 2)
            {
                star21.GetComponent<UISprite>().enabled = true;
                star22.GetComponent<UISprite>().enabled = true;
            }
            else if (margin == 3)
            {
                star21.GetComponent<UISprite>().enabled = true;
                star22.GetComponent<UISprite>().enabled = true;
                star23.GetComponent<UISprite>().enabled = true;
            }
            else if (margin == 4)
            {
                star21.GetComponent<UISprite>().enabled = true;
                star22.GetComponent<UISprite>().enabled = true;
                star23.GetComponent<UISprite>().enabled = true;
                star24.GetComponent<UISprite>().enabled = true;
            }
            else if (margin == 5)
            {
                star21.GetComponent<UISprite>().enabled = true;
                star22.GetComponent<UISprite>().enabled = true;
                star23.GetComponent<UISprite>().enabled = true;
                star24.GetComponent<UISprite>().enabled = true;
                star25.GetComponent<UISprite>().enabled = true;
            }
        }
    }
}

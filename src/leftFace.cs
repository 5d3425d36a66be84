/*
 * Runs one round between the two figures and keeps the match score. Both rigid bodies stay
 * kinematic until both players have acted and 50 frames have passed. After that, the first face to
 * hit a wall (this one or rightFace) is shared through the static hit flags. NextRound then gives
 * the point to the other side, plays that side's logo animation and redraws the stars. About 100
 * frames later the scene reloads for the next round, or the winner page loads once either score
 * reaches 5. The scores are static, so they carry across those reloads.
 */
using UnityEngine;

public class leftFace : MonoBehaviour {

    public GameObject gameO1, gameO2;
    public GameObject star1, star2, star3, star4, star5;
    public GameObject star21, star22, star23, star24, star25;
    public GameObject logoBlue, logoRed;
    /// <summary>
    /// wait counts frames since the scene started, and the bodies are released once it reaches 50.
    /// </summary>
    int wait;

    /// <summary>
    /// Becomes true when this face touches a wall first; rightFace reads it and then ignores its
    /// own hit.
    /// </summary>
    public static bool face1hit;
    bool hitOnce;
    /// <summary>
    /// Set when a round ends. While it is true, both player controls ignore input and turn off
    /// their animators.
    /// </summary>
    public static bool face1HitPause;

    /// <summary>
    /// Rounds won by the left side. It goes up when rightFace hits the wall, and winnerManager
    /// resets it.
    /// </summary>
    public static int count1;

    bool winbool, roundBool;
    int framesAfterHit, j;

    bool nextRoundFlag;
    public  Transform explosionPrefab;

    public static bool winDialog = false;
    bool bodiesReleased;

	// Use this for initialization
	void Start () {
        wait = 0;
        gameO1.GetComponent<Rigidbody2D>().isKinematic = true;
        gameO2.GetComponent<Rigidbody2D>().isKinematic = true;
        logoBlue.GetComponent<Animator>().enabled = false;
        logoRed.GetComponent<Animator>().enabled = false;
        // The hit and pause flags are static and must be cleared here, or a finished round would
        // carry into the reloaded scene. count1 is not cleared, so the score survives the reload.
        face1hit = false;
        face1HitPause = false;
        winDialog = false;
        winbool = false;
        roundBool = false;
        framesAfterHit = 0;
        j = 0;
        nextRoundFlag = false;
        hitOnce = false;
        bodiesReleased = false;

        showStar();
	}
	
	// Update is called once per frame
	void Update () {
        // bodiesReleased makes this release happen once per scene load.
        if (player1control.st1 && player2Control.st2 && wait >= 50 && bodiesReleased == false)
        {
            // Among these scripts only winnerManager clears st1 and st2, so on a reloaded round
            // the bodies are freed as soon as wait reaches 50.
            gameO1.GetComponent<Rigidbody2D>().isKinematic = false;
            gameO2.GetComponent<Rigidbody2D>().isKinematic = false;
            bodiesReleased = true;
        }
        wait++;
        // Until a face hits the wall, each frame checks for a hit. After that, framesAfterHit counts
        // 100 frames so the logo animation can play before the scene changes.
        if (!nextRoundFlag)
        {
            NextRound();
        }
        else
        {
            if (framesAfterHit >= 100)
            {
                // The point is added before this check, so a 4 to 2 score that becomes 5 to 2 goes
                // to the winner page instead of another round.
                if (count1 == 5 || rightFace.count2 == 5)
                {
                    Application.LoadLevel("winnerPage");
                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            framesAfterHit++;
        }
        Debug.Log("count1: "+count1+"  count2: "+rightFace.count2);

	}
    void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("force");
        // hitOnce allows this face one wall hit per scene. A contact after rightFace has already
        // scored still sets hitOnce, so it never counts later.
        if (col.gameObject.tag == "wall" && hitOnce == false)
        {
            if (rightFace.face2hit == false)
            {
                face1hit = true;
                ContactPoint2D contact = col.contacts[0];
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
                Vector3 pos = contact.point;
                Instantiate(explosionPrefab, pos, rot);
            }
            hitOnce = true;
        }
    }


    public void NextRound()
    {
        // Runs every frame until a round ends. nextRoundFlag, set at the end, stops further calls,
        // so the point is added only once.
        if (face1hit == true || rightFace.face2hit == true)
        {
            face1HitPause = true;
            if (face1hit == true)
            {
                // A hit by this face loses the round, so the right side's score goes up and the
                // red logo plays.
                rightFace.count2 += 1;
                gameO1.GetComponent<Animator>().enabled = false;
                logoRed.GetComponent<Animator>().enabled = true;
                logoRed.GetComponent<Animator>().Play("logoRed");
            }
            else
            {
                count1 += 1;
                gameO2.GetComponent<Animator>().enabled = false;
                logoBlue.GetComponent<Animator>().enabled = true;
                logoBlue.GetComponent<Animator>().Play("logoBlue");
            }
            showStar();
            nextRoundFlag = true;
        }
    }

    /// <summary>
    /// Hides all ten stars, then shows count1 stars in the first row and rightFace.count2 in the
    /// second. For example, a count1 of 3 shows star1 to star3. Counts outside 1 to 5 show none.
    /// </summary>
    void showStar()
    {
        star1.GetComponent<UISprite>().enabled = false;
        star2.GetComponent<UISprite>().enabled = false;
        star3.GetComponent<UISprite>().enabled = false;
        star4.GetComponent<UISprite>().enabled = false;
        star5.GetComponent<UISprite>().enabled = false;
        star21.GetComponent<UISprite>().enabled = false; 
        star22.GetComponent<UISprite>().enabled = false;
        star23.GetComponent<UISprite>().enabled = false;
        star24.GetComponent<UISprite>().enabled = false;
        star25.GetComponent<UISprite>().enabled = false;

        if (count1 == 1)
        {
            star1.GetComponent<UISprite>().enabled = true;
        }
        else if (count1 == 2)
        {
            star1.GetComponent<UISprite>().enabled = true;
            star2.GetComponent<UISprite>().enabled = true;
        }
        else if (count1 == 3)
        {
            star1.GetComponent<UISprite>().enabled = true;
            star2.GetComponent<UISprite>().enabled = true;
            star3.GetComponent<UISprite>().enabled = true;
        }
        else if (count1 == 4)
        {
            star1.GetComponent<UISprite>().enabled = true;
            star2.GetComponent<UISprite>().enabled = true;
            star3.GetComponent<UISprite>().enabled = true;
            star4.GetComponent<UISprite>().enabled = true;
        }
        else if (count1 == 5)
        {
            star1.GetComponent<UISprite>().enabled = true;
            star2.GetComponent<UISprite>().enabled = true;
            star3.GetComponent<UISprite>().enabled = true;
            star4.GetComponent<UISprite>().enabled = true;
            star5.GetComponent<UISprite>().enabled = true;
        }

        if (rightFace.count2 == 1)
        {
            star21.GetComponent<UISprite>().enabled = true;
        }
        else if (rightFace.count2 == 2)
        {
            star21.GetComponent<UISprite>().enabled = true;
            star22.GetComponent<UISprite>().enabled = true;
        }
        else if (rightFace.count2 == 3)
        {
            star21.GetComponent<UISprite>().enabled = true;
            star22.GetComponent<UISprite>().enabled = true;
            star23.GetComponent<UISprite>().enabled = true;
        }
        else if (rightFace.count2 == 4)
        {
            star21.GetComponent<UISprite>().enabled = true;
            star22.GetComponent<UISprite>().enabled = true;
            star23.GetComponent<UISprite>().enabled = true;
            star24.GetComponent<UISprite>().enabled = true;

        }
        else if (rightFace.count2 == 5)
        {
            star21.GetComponent<UISprite>().enabled = true;
            star22.GetComponent<UISprite>().enabled = true;
            star23.GetComponent<UISprite>().enabled = true;
            star24.GetComponent<UISprite>().enabled = true;
            star25.GetComponent<UISprite>().enabled = true;
        }
    }
}

/*
 * Drives the left figure's leg, either automatically in one-player mode or from a touch on the
 * object tagged button1. When the body strikes a wall while the leg is active, it gets an upward
 * impulse. Input is ignored and the animator is switched off while the game is paused or a round
 * has ended. The static flags it sets tell leftFace that the player has acted and tell
 * touchButtonScript to show the pressed sprite.
 */
using UnityEngine;

public class player1control : MonoBehaviour {

    Animator anim;
    Rigidbody2D rb;
    /// <summary>
    /// Set once this side has acted; leftFace waits for it and for player2Control.st2 before
    /// freeing the bodies.
    /// </summary>
    public static bool st1 = false;
    /// <summary>
    /// While true, a wall contact gives an impulse. It follows the held button, and in one-player
    /// mode it stays true.
    /// </summary>
    bool force;
    int fingerId;
    RaycastHit2D hit;
    public GameObject obj;
    public static bool plTouch1;
    public static bool foot1;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        anim.enabled = false;
        rb = GetComponent<Rigidbody2D>();
        force = false;
        // Slows the whole game to 0.6 of real time, and the value stays in effect until something
        // changes it.
        Time.timeScale = 0.6f;
        foot1 = false;
        plTouch1 = false;
        // Clears the sand and water flags so the stronger impulse applies at the start of each
        // scene.
        sandPlateform.sandPlateformActive = false;
        waterLevel.activeWaterPlateform = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (gamePageManager.pause == false)
        {
            if (leftFace.face1HitPause == false)
            {
                if (homePageManager.onePlayer == true)
                {
                    // In one-player mode this runs every frame, so the leg keeps playing and force
                    // stays on.
                    anim.enabled = true;
                    anim.StopPlayback();
                    anim.Play("legAnime");
                    force = true;
                    st1 = true;
                }
                else
                {
                    int numTouch = Input.touchCount;

                    if (numTouch > 0)
                    {
                        for (int i = 0; i < numTouch; i++)
                        {
                            Touch touch = Input.GetTouch(i);

                            if (touch.phase == TouchPhase.Began)
                            {
                                // A zero-length ray at the touch's world point finds the collider
                                // lying under the finger.
                                hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
                                if (hit.collider != null && hit.collider.gameObject.tag == "button1")
                                {
                                    Debug.Log("first");
                                    anim.enabled = true;
                                    anim.Play("legHit");
                                    force = true;
                                    st1 = true;
                                    plTouch1 = true;
                                    foot1 = true;
                                    fingerId = touch.fingerId;
                                }
                            }
                            // Only the finger that pressed button1 releases the leg when it
                            // lifts.
                            if (touch.phase == TouchPhase.Ended && touch.fingerId == fingerId)
                            {
                                anim.StopPlayback();
                                anim.Play("legHitBack");
                                force = false;
                                plTouch1 = false;
                                foot1 = false;
                            }
                        }
                    }
                }
            }
            else
            {
                anim.enabled = false;
            }
        }
        else
        {
            anim.enabled = false;
        }
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall" && force == true)
        {
            if (sandPlateform.sandPlateformActive == false && waterLevel.activeWaterPlateform == false)
            {
                // The impulse pushes right and up, and an active sand or water platform weakens it
                // from (2, 15) to (1, 10).
                rb.AddForce(new Vector2(2f, 15f), ForceMode2D.Impulse);
            }
            else {
                rb.AddForce(new Vector2(1f, 10f), ForceMode2D.Impulse);
            }
        }
    }
    void OnCollisionStay2D(Collision2D coll) {

        rb.AddForce(Vector2.zero);
    }


}

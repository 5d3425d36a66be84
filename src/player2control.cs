/*
 * Mirrors player1control for the right figure, but only through touches on the object tagged
 * button2 and with no one-player branch. A wall hit while the leg is held pushes the body left and
 * up, and input stops while paused or after a round ends.
 */
using UnityEngine;

public class player2Control : MonoBehaviour {

    Animator anim;
    Rigidbody2D rb;
   /// <summary>
   /// Set on the first button2 press; leftFace needs it together with player1control.st1 before it
   /// frees the bodies.
   /// </summary>
   public static  bool st2;
    /// <summary>
    /// touchButtonScript2 reads this to show the pressed sprite.
    /// </summary>
    public static bool plTouch2 = false;
    bool force;
    int fingerId;
    RaycastHit2D hit;
    public GameObject obj;
    public static bool foot2;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        anim.enabled = false;
        rb = GetComponent<Rigidbody2D>();
        foot2 = false;
        // Unlike player1control, Start leaves the sand and water flags alone and does not change
        // the time scale.
        plTouch2 = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (gamePageManager.pause == false)
        {
            // This reads leftFace's flag, which is raised whichever face hit the wall, so both
            // sides freeze together.
            if (leftFace.face1HitPause == false)
            {
                int numTouch = Input.touchCount;

                if (numTouch > 0)
                {
                    for (int i = 0; i < numTouch; i++)
                    {
                        Touch touch = Input.GetTouch(i);

                        if (touch.phase == TouchPhase.Began)
                        {
                            // A zero-length ray finds the collider under the touch point.
                            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
                            if (hit.collider != null && hit.collider.gameObject.tag == "button2")
                            {
                                Debug.Log("second");
                                anim.enabled = true;
                                anim.Play("legHit");
                                force = true;
                                st2 = true;
                                plTouch2 = true;
                                foot2 = true;
                                fingerId = touch.fingerId;
                            }
                        }
                        // Same release rule as the left figure: only the finger that pressed button2 clears force.
                        if (touch.phase == TouchPhase.Ended && touch.fingerId == fingerId)
                        {
                            anim.StopPlayback();
                            anim.Play("legHitBack");
                            force = false;
                            plTouch2 = false;
                            foot2 = false;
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
        Debug.Log("force");
        if (col.gameObject.tag == "wall" && force == true)
        {
            if (sandPlateform.sandPlateformActive == false && waterLevel.activeWaterPlateform == false)
            {
                // The negative x mirrors the left figure's impulse, and sand or water again
                // weakens it, from (-2, 15) to (-1, 10).
                rb.AddForce(new Vector2(-2f, 15f), ForceMode2D.Impulse);
            }
            else
            {
                rb.AddForce(new Vector2(-1f, 10f), ForceMode2D.Impulse);
            }
        }
    }
}

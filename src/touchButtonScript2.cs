/*
 * Switches the right touch button between its released and pressed sprites each frame to follow
 * player2Control.plTouch2. Unlike the left button, it never hides its renderer.
 */
using UnityEngine;

public class touchButtonScript2 : MonoBehaviour {

    public Sprite sp1;
    public Sprite sp2;
    SpriteRenderer spr;
	// Use this for initialization
	void Start () {
        spr = GetComponent<SpriteRenderer>();
        showReleased();
	}
	
	// Update is called once per frame
	void Update () {
        if (player2Control.plTouch2 == true)
        {
            showPressed();
        }
        else
            showReleased();
	}

    void showReleased()
    {
        spr.sprite = sp1;
    }
    void showPressed()
    {
        spr.sprite = sp2;
    }
}

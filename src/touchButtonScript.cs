/*
 * Shows the left touch button sprite in two-player mode and switches it to the pressed sprite each
 * frame while player1control.plTouch1 is true. In one-player mode the sprite is hidden and never
 * updated.
 */
using UnityEngine;

public class touchButtonScript : MonoBehaviour {

    public Sprite sp1;
    public Sprite sp2;
    SpriteRenderer spr;
    
	// Use this for initialization
	void Start () {
        if (homePageManager.onePlayer == true)
        {
            spr = GetComponent<SpriteRenderer>();
            spr.enabled = false;
        }
        else
        {
            spr = GetComponent<SpriteRenderer>();
            spr.enabled = true;
            showReleased();
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Skipping the update in one-player mode leaves the hidden renderer untouched.
        if(homePageManager.onePlayer == false){
        if (player1control.plTouch1 == true)
        {
            showPressed();
        }
        else
            showReleased();
        }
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

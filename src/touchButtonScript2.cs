using UnityEngine;

public class touchButtonScript2 : MonoBehaviour {

    public Sprite sp1;
    public Sprite sp2;
    SpriteRenderer spr;
	// Use this for initialization
	void Start () {
        // Always shown, because the right figure takes touch input in both modes.
        spr = GetComponent<SpriteRenderer>();
        s1();
	}
	
	// Update is called once per frame
	void Update () {
        if (player2Control.plTouch2 == true)
        {
            s2();
        }
        else
            s1();
	}

    void s1()
    {
        spr.sprite = sp1;
    }
    void s2()
    {
        spr.sprite = sp2;
    }
}

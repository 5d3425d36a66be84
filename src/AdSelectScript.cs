/*
 * Copies inspector settings into SolvorixAdObject's static fields every frame, where AdScript
 * reads them. Run-time changes take effect the next frame.
 */
using UnityEngine;

public class AdSelectScript : MonoBehaviour {
    
    //show/hide ads
    public bool ShowTopAd;
    public bool TopAdCustomPos;
    public float TopAdPos;

    public bool ShowBottomAd;
    public bool BottomAdCustomPos;
    public float BottomAdPos;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        SolvorixAdObject.EnableTopAds = ShowTopAd;
        SolvorixAdObject.TopisCustom = TopAdCustomPos;
        // The position is a fraction of screen width. For example, 0.25 on a 1080-wide screen
        // gives a left offset of 270.
        SolvorixAdObject.TopAdPosLeft = Screen.width * TopAdPos;
        
	    SolvorixAdObject.EnableBottomAds = ShowBottomAd;        
	    SolvorixAdObject.BottomisCustom = BottomAdCustomPos;
        SolvorixAdObject.BottomAdPosLeft = Screen.width * BottomAdPos;
	}

}

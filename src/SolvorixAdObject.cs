using UnityEngine;
/// <summary>
/// Persistent singleton that creates an AccessServer whenever NewAdReady is true. Each AccessServer
/// sets the flag again when its CountDown runs out, so ads refresh every AdRefreshTime seconds.
/// </summary>
public class SolvorixAdObject : MonoBehaviour {
	
	public static SolvorixAdObject Instance;
	
	public string ProductID;
	public bool Ad_DebugLog;
	public float AdRefreshTime = 20;
	/// <summary>
	/// This prefab must carry an AccessServer component.
	/// </summary>
	public GameObject AdManager;
	public GameObject GetInfoPrefab;
	
	string previousScene;
	string currentscene;
	
	float CountDownTime;
	
	public static string pid;
    
    //true- creates a new ad
    public static bool NewAdReady = true;
    
    //enable/disable tp and bottom add
    public static bool EnableTopAds;
    public static bool TopisCustom;
    public static float TopAdPosLeft;

    public static bool EnableBottomAds;    
    public static bool BottomisCustom;
    public static float BottomAdPosLeft;
    
    public static string GoogleAdId;
    
    void Awake()
    {

	    //only one object to be present
        if (Instance)
        {
            // A duplicate, for example when the first scene loads again, removes itself at once
            // and sets up nothing.
            DestroyImmediate(gameObject);
        }
		else
		{
			//set all get/set variables
			//set scene change detection
			//make one persistent
			//run ad functions
			pid = ProductID;
			LogScript.log11 = SystemInfo.deviceName;
			LogScript.log12 = SystemInfo.deviceModel;
			previousScene = Application.loadedLevelName;
			Instantiate(GetInfoPrefab);
			// NewAdReady starts true, so the first ad request is made here in Awake.
			CallAdsInRegularIntervals();
			
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
    }
	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		LogScript.logEnable = Ad_DebugLog;
		CallAdsInRegularIntervals();
	}
	void CallAdsInRegularIntervals()
	{
		//fetch new ad
		if (NewAdReady)
		{
			NewAdReady = false;
			IniAd();
			CountDownTime = AdRefreshTime;
		}

	}

	void IniAd()
	{
		//create a object with access server script attached
		GameObject adInstance = Instantiate(AdManager, Vector3.zero, Quaternion.identity)as GameObject;
		AccessServer accessServer = adInstance.GetComponent<AccessServer>();
		//pass timing and enable or disbale to accessServer before start() function
		accessServer.CountDown = AdRefreshTime;
		accessServer.TopAdEnable = EnableTopAds;
		accessServer.BottomAdEnable = EnableBottomAds;
		LogScript.log1 = " AdManager Created ";
	}
	//test lod purpose only
	void OnGUI()
	{
		if(LogScript.logEnable == true)
		{
			GUI.Box(new Rect(10, 400, 400, 50), LogScript.log1);
			GUI.Box(new Rect(10, 450, 400, 50), LogScript.log2);
			GUI.Box(new Rect(10, 500, 400, 50), LogScript.log3);
			GUI.Box(new Rect(10, 550, 400, 50), LogScript.log4);
			GUI.Box(new Rect(10, 600, 400, 50), LogScript.log5);
			GUI.Box(new Rect(10, 650, 400, 50), LogScript.log6);
			GUI.Box(new Rect(10, 700, 400, 50), LogScript.log7);
			GUI.Box(new Rect(410, 700, 100, 50), "GoogleAdId");
			GUI.Box(new Rect(10, 750, 400, 50), LogScript.log8);
			GUI.Box(new Rect(410, 750, 100, 50), "UserAgentJAR");
			GUI.Box(new Rect(0, 800, 790, 50), LogScript.log9);
			GUI.Box(new Rect(10, 850, 400, 50), LogScript.log10);
			GUI.Box(new Rect(10, 900, 400, 50), LogScript.log11);
			GUI.Box(new Rect(410, 900, 100, 50), "Device Name");
			GUI.Box(new Rect(10, 950, 400, 50), LogScript.log12);
			GUI.Box(new Rect(410, 950, 100, 50), "Device Model");
			GUI.Box(new Rect(10, 1000, 400, 50), LogScript.log13);
			GUI.Box(new Rect(410, 1000, 100, 50), "UserAgent");
		}
	}

}

using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches one top and bottom ad pair per instance, then destroys itself after CountDown seconds so
/// SolvorixAdObject can request the next pair.
/// </summary>
public class AccessServer : MonoBehaviour
{
	public GameObject TopAd;
	public GameObject BottomAd;
	private string _adFullPath;

	public float CountDown;
	public bool TopAdEnable;
	public bool BottomAdEnable;

	bool TimerStart;
  
    //make it persistent
	void Awake ()  
    {
        DontDestroyOnLoad(gameObject);
	
	}

    //connect to server and fetch ads
	IEnumerator Start () 
    {
		string id = SystemInfo.deviceUniqueIdentifier;

		//request for Ads
		string url = "http://ads.example/ads/AndroidHAdsReqv1.aspx?pid="+SolvorixAdObject.pid+"&imeiVal=" + id + "&googleIdVal=" + SolvorixAdObject.GoogleAdId;
		WWW www = new WWW (url);
		yield return www;
		try
		{
		//a failed request creates no ads; the catch below starts the timer for the next try
		if (!string.IsNullOrEmpty(www.error))
		{
			throw new System.Exception(www.error);
		}
		//Response received successfully
		_adFullPath = www.text;
		// The response holds the top and bottom ad separated by "~~~~~". With no separator, both
		// banners show the same content.
		string[] adlist = _adFullPath.Split (new string[]{"~~~~~"}, System.StringSplitOptions.None);
		if(adlist.Length < 2)
		{
			// For example, a response "X" becomes {"X", "X"}.
			adlist = new string[]{ adlist[0], adlist[0] };
		}
		if(adlist[1] == null)
		{
			adlist[1] = adlist[0];
		}
		Debug.Log("Array " + _adFullPath);
		Debug.Log("Array " +adlist[0]);
		Debug.Log("Array "+adlist[1]);

		//String spliting to get Top Ad and Bottom Ad
		string[] topAd = adlist[0].Split (new string[]{ ":::::"}, System.StringSplitOptions.None);
		string[] bottomAd;
		try
		{
			bottomAd = adlist[1].Split (new string[]{ ":::::"}, System.StringSplitOptions.None);
		}
		catch(System.Exception e)
		{
			Debug.Log(e);
			adlist[1] = adlist[0];
			bottomAd = adlist[1].Split (new string[]{ ":::::"}, System.StringSplitOptions.None);
		}

		//Top Ad crate and Pass parameter
		GameObject topadGO = Instantiate (TopAd, Vector3.zero, Quaternion.identity)as GameObject;
		AdScript adobj1 = topadGO.GetComponent<AdScript> ();
		adobj1.url = topAd [0];
		// Each ad lives as long as this server object, so a pair goes away around when the next
		// fetch begins.
		adobj1.CountDown = CountDown;
		adobj1.isTop = true;

		//Bottom Ad crate and Pass parameter
		GameObject bottomadGO = Instantiate (BottomAd, Vector3.zero, Quaternion.identity)as GameObject;
		AdScript adobj2 = bottomadGO.GetComponent<AdScript> ();
		adobj2.url = bottomAd [0];
		adobj2.CountDown = CountDown;
		adobj2.isTop = false;

		}
		catch(System.Exception e)
		{
			Debug.Log(e);
			//start the timer as response is recieved and we got top and bottom ad
			TimerStart = true;
		}

		//start the timer as response is recieved and we got top and bottom ad
		TimerStart = true;

		LogScript.log2 = "AdServer: Top Bottom Created ";

	}


	void Update()
	{
		//update the timer
		UpdateTimer();
	}
	void UpdateTimer()
	{
		//If Timer runs out then destroy the AdServer object
		if(TimerStart)
		{
			CountDown -= Time.deltaTime;
			if(CountDown < 0)
			{
				// Destroy takes effect at the end of the frame. The flag lets SolvorixAdObject
				// create the next AccessServer on its next Update.
				Destroy (gameObject);
				SolvorixAdObject.NewAdReady = true;
				LogScript.log2 = "AdServer: AdFetch Object Destroyed";
			}
		}
	}
}

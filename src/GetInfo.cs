using UnityEngine;

/// <summary>
/// Polls the Android side every frame until both an advertising ID and a user agent are obtained,
/// then destroys itself.
/// </summary>
public class GetInfo : MonoBehaviour {

	AndroidJavaObject testobj;
	AndroidJavaObject playerActivityContext;
	string UserAgent;
	string GoogleAdId;
	// Use this for initialization
	void Start () {
		
		try
		{
			//Connect to android JAR file
			if(testobj == null)
			{
				using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					playerActivityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
				}
				
				if(playerActivityContext == null)
				{
					Debug.Log("Not Worked");
				}
			}
		}
		catch(System.Exception e)
		{
			Debug.Log(e);
		}

		
		
	}
	
	// Update is called once per frame
	void Update () {
		try
		{
			//if unable to fetch UserAgent or Google AdID
			//call class in JAR to fetch them
			if(GoogleAdId == null || GoogleAdId == "0" || GoogleAdId == string.Empty || UserAgent == null)
			{
				CallAd();
			}
			else
			{
				Destroy(gameObject);
			}
		}
		catch(System.Exception e)
		{
			// Failures, such as running off Android, are only logged, so the call repeats every
			// frame.
			Debug.Log(e);
		}
	}
	//connect to jar file
	public void CallAd()
	{
		using (AndroidJavaClass jclass = new AndroidJavaClass("com.solvorix.googleadid.UserActivity"))
		{
			GoogleAdId = jclass.CallStatic<string>("CallAdId", playerActivityContext);
			UserAgent = jclass.CallStatic<string>("GetUserAgent");
		}
		LogScript.log7 = GoogleAdId;
		LogScript.log8 = UserAgent;
		// Only AccessServer requests created after this point carry the ID.
		SolvorixAdObject.GoogleAdId = GoogleAdId;
	}
}

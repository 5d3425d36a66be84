/*
 * Shows one ad banner in a web view at the top or bottom of the screen, then removes it after a
 * countdown. Start adds and configures a UniWebView and loads the url text as HTML. Each Update
 * re-lays out the banner after a scene change, follows the shared static enable flags in
 * SolvorixAdObject, and runs the countdown. The countdown only starts once a load has completed.
 */
using UnityEngine;



public class AdScript : MonoBehaviour 
{
	/// <summary>
	/// Read once in Start as HTML content, so it must be set before Start runs.
	/// </summary>
	public string url;
	UniWebView _webView;

	/// <summary>
	/// Seconds left; decremented only after RunOnce is set.
	/// </summary>
	public float CountDown;
	public bool isTop;
	/// <summary>
	/// Set by OnLoadComplete whether or not the load succeeded, so a failed load still expires.
	/// </summary>
	bool RunOnce;

	/// <summary>
	/// ln is the scene name seen last; cns and cn count the Updates after a scene change.
	/// </summary>
	public string ln;
	public bool cns;
	public int cn;

	/// <summary>
	/// Lets ResetPosFunc show the banner again only if it was visible under the current enable
	/// flag.
	/// </summary>
	bool shouldShow;

	/// <summary>
	/// Snapshots of the shared flags; Show and Hide are called once per change, not every frame.
	/// </summary>
	bool lastEnableTopAds;
	bool lastEnableBottomAds;

	// Use this for initialization
	void Awake () 
	{
		DontDestroyOnLoad (gameObject);
	}
	void Start () 
	{
		//for updating enable disable from user properties
		lastEnableTopAds = SolvorixAdObject.EnableTopAds;
		lastEnableBottomAds = SolvorixAdObject.EnableBottomAds;

		_webView = GetComponent<UniWebView> ();
		if (_webView == null) 
		{
			//Add UniWebView componet
			_webView = gameObject.AddComponent<UniWebView> ();

			//set onlaodcomplete/sx/ adscript methods
			_webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
			_webView.backButtonEnable = false;
			_webView.bouncesEnable = false;
			_webView.AddUrlScheme ("http");
			_webView.AddUrlScheme ("https");
			_webView.OnReceivedMessage += OnReceivedMessage;
			_webView.OnLoadComplete += OnLoadComplete;
			_webView.SetShowSpinnerWhenLoading (false);

			//Ad banner transparent
			_webView.SetTransparentBackground (true);

			//Show Ad on banner
			_webView.LoadHTMLString(url, null);
		}
		// Records the starting scene so ResetPosFunc does not treat it as a change.
		ln = Application.loadedLevelName;


	}
	//called by update()
	//enable/diable and change orientation when scene changes
	public void ResetPosFunc()
	{

		if (_webView != null) 
		{
			if (ln != Application.loadedLevelName) 
			{
				ln = Application.loadedLevelName;
				cns = true;
			} 
			if (cns) 
			{
				cn++;
				// cn runs 1 to 5, so re-layout happens on the fifth Update after the scene change.
				if (cn >= 5) 
				{
					cns = false;
					cn = 0;
					_webView.Hide ();
					_webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
					if (shouldShow)
					{
						_webView.Show ();
					}
				}
			}
		}
	}
	//called by update()
	//enale/disable ad from user properties
	public void EnableDisableAd()
	{
		if (_webView != null)
		{
			if (isTop) 
			{
				// Acts only when the flag differs from last frame's snapshot.
				if (lastEnableTopAds != SolvorixAdObject.EnableTopAds) 
				{
					if (SolvorixAdObject.EnableTopAds == false) 
					{
						_webView.Hide ();
						shouldShow = false;
					} else
					{
						_webView.Show ();
						shouldShow = true;
					}
					lastEnableTopAds = SolvorixAdObject.EnableTopAds;
				}	
			}
			else if (lastEnableBottomAds != SolvorixAdObject.EnableBottomAds)
			{
				if (SolvorixAdObject.EnableBottomAds == false) 
				{
					_webView.Hide ();
					shouldShow = false;
				} else
				{
					_webView.Show ();
					shouldShow = true;
				}
				lastEnableBottomAds = SolvorixAdObject.EnableBottomAds;
			}
		}
	}

	/// <summary>
	/// The timer runs last because it may destroy the web view and this object.
	/// </summary>
	void Update()
	{
		//enable disable ad
		ResetPosFunc();

		EnableDisableAd ();

		updateTime ();
	}

	//adjust ad for proper display
	UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation) 
	{

		// res scales the 340 by 65 banner by screen dpi. For example, dpi 200 gives 1.5, a 510 by
		// 97 banner. At dpi 161 or below, res is 2 only on large screens.
		float res = 0.0f;
		float dpi = Screen.dpi;
		LogScript.log1 = ""+ dpi;
		if (dpi <= 161) 
		{
			if (orientation == UniWebViewOrientation.LandScape) 
			{
				if (Screen.height > 600 && Screen.width > 1000) 
				{
					res = 2.0f;
				} else
				{
					res = 1.0f;
				}
			} else 
			{
				if (Screen.height > 1000 && Screen.width > 600) 
				{
					res = 2.0f;
				}
				else 
				{
					res = 1.0f;
				}
			}
		} 
		else if (dpi > 161 && dpi < 180) 
		{
			res = 1.0f;
		} 
		else if (dpi >= 180 && dpi < 270) 
		{
			res = 1.5f;
		} 
		else if (dpi >= 270 && dpi < 360) 
		{
			res = 2.0f;
		} 
		else if (dpi >= 360) 
		{
			res = 3.0f;
		}
		// The insets leave a 340*res wide area. With screenWidth 1080 and res 2, the left and
		// right insets are 540-340=200, leaving 680.
		if (isTop) 
		{
			if (!SolvorixAdObject.TopisCustom) 
			{						//this ad banner adjustment in center according to device
				if (orientation == UniWebViewOrientation.LandScape) 
				{
					return new UniWebViewEdgeInsets (0, (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res), (int)(UniWebViewHelper.screenHeight - (65 * res)), (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res));
				} else 
				{
					return new UniWebViewEdgeInsets (0, (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res), (int)(UniWebViewHelper.screenHeight - (65 * res)), (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res));
				}
			} else 
			{
				//this ad banner adjustment in custom place accorfing to user input
				return new UniWebViewEdgeInsets (0, (int)SolvorixAdObject.TopAdPosLeft, (int)(UniWebViewHelper.screenHeight - (65 * res)), (int)(UniWebViewHelper.screenWidth - (SolvorixAdObject.TopAdPosLeft + 340 * res)));
			}
		} else 
		{
			if (!SolvorixAdObject.BottomisCustom)
			{						//this ad banner adjustment in center according to device
				if (orientation == UniWebViewOrientation.LandScape) 
				{
					// The top inset leaves the 65*res strip at the bottom.
					return new UniWebViewEdgeInsets ((int)(UniWebViewHelper.screenHeight - (65 * res)), (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res), 0, (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res));
				}  else 
				{
					return new UniWebViewEdgeInsets ((int)(UniWebViewHelper.screenHeight - (65 * res)), (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res), 0, (int)(UniWebViewHelper.screenWidth * 0.5 - 170 * res));
				}
			} else 
			{
				//this ad banner adjustment in custom place accorfing to user input
				return new UniWebViewEdgeInsets ((int)(UniWebViewHelper.screenHeight - (65 * res)), (int)SolvorixAdObject.BottomAdPosLeft, 0, (int)(UniWebViewHelper.screenWidth - (SolvorixAdObject.BottomAdPosLeft + 340 * res)));
			}
		}
	}

	void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		if (IsWebLink(message.rawMessage))
		{
			Application.OpenURL(message.rawMessage);
		}
	}

	//only links with the schemes registered on the web view are opened
	static bool IsWebLink(string link)
	{
		System.Uri uri;
		// Null, empty or relative links are rejected.
		if (string.IsNullOrEmpty(link) || !System.Uri.TryCreate(link, System.UriKind.Absolute, out uri))
		{
			return false;
		}
		return uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps;
	}
	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) 
	{
		//on ad load comlete. show ad
		if (success)
		{
			// On success, visibility follows the matching shared flag. On failure the view is left
			// as it is.
			if (isTop)
			{

				if (SolvorixAdObject.EnableTopAds == false)
				{
					_webView.Hide ();
					shouldShow = false;
				} else
				{
					_webView.Show ();
					shouldShow = true;
				}
				
			}
			else
			{
				if (SolvorixAdObject.EnableBottomAds == false) 
				{
					_webView.Hide ();
					shouldShow = false;
				} else
				{
					_webView.Show ();
					shouldShow = true;
				}
			}
		}
		RunOnce = true;
	}
	void updateTime()
	{
		//controller for timer. when timer runs out destroy the ad
		if (RunOnce)
		{
			CountDown -= Time.deltaTime;
			if (CountDown < 0) 
			{
				// Nulling the field makes the null checks in ResetPosFunc and EnableDisableAd skip
				// it from now on.
				_webView.Hide ();
				Destroy(_webView);
				_webView = null;
				Destroy(gameObject);
				// Marks the matching on-screen log slots.
				if (isTop)
				{
					LogScript.log3 = "Destroyed";
					LogScript.log4 = "Destroyed";
				} else 
				{
					LogScript.log5 = "Destroyed";
					LogScript.log6 = "Destroyed";
				}
				LogScript.log10 = "Destroyed";
			}
		}
	}
}

/*
 * Checks the home page's ad banners against the test ad server that Play reaches through the HTTP
 * proxy setting. It covers the request URL, banner placement and pages, hiding, survival across
 * scenes, a new request after 1300 frames, an unreachable server, link opening and the debug
 * boxes. Each test begins with Play.Start, which resets the game's statics. The shared Ads server
 * keeps its request log across tests, so counts are compared before and after.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class AdTests
{
	/// <summary>
	/// A banner is found under its name with "(Clone)" added, so TopAd is looked up as
	/// "TopAd(Clone)". GameObject.Find returns only active objects.
	/// </summary>
	static UniWebView Banner(string name) { return Get<UniWebView>(name + "(Clone)"); }

	[Fact]
	public void BannersShowTheTwoAdsOfTheResponseCentredOrAtTheCustomLeft()
	{
		Start("homePage");
		AdSelectScript select = Get<AdSelectScript>("AdSelectScript");
		select.BottomAdCustomPos = true;
		select.BottomAdPos = 0.1f;
		Run("frames 3");
		// On a fresh start the request ends with an empty googleIdVal. Only the later request
		// checked in the refresh test carries the advertising id.
		Assert.Equal("?pid=5001&imeiVal=" + SystemInfo.deviceUniqueIdentifier + "&googleIdVal=", Ads.requests.Last());
		UniWebView top = Banner("TopAd"), bottom = Banner("BottomAd");
		Assert.True(top.shown && bottom.shown);
		Assert.Contains("for 5001", top.page);
		Assert.NotEqual(top.page, bottom.page);
		// The top banner is centred on the 1280-wide screen that Start sets: (1280 − 680) / 2 =
		// 300, at y 0.
		Assert.Equal(new Rect(300, 0, 680, 130), top.frame);
		// The custom position gives x = 0.1 × 1280 = 128, and y = 720 − 130 = 590 puts the
		// banner's lower edge on the bottom of the screen.
		Assert.Equal(new Rect(128, 590, 680, 130), bottom.frame);

		AdServer oneAd = new AdServer(0, 1);
		// With this server both banners must show the same page, while with Ads they differ.
		Start("homePage", oneAd);
		Run("frames 3");
		Assert.Contains("for 5001", Banner("TopAd").page);
		Assert.Equal(Banner("TopAd").page, Banner("BottomAd").page);
		// Only this server is stopped; Ads stays up for the other tests.
		oneAd.Stop();
	}

	[Fact]
	public void ShowTopAdHidesAndShowsTheBannerAndBannersStayAcrossScenes()
	{
		Start("homePage");
		Run("frames 3");
		UniWebView top = Banner("TopAd"), bottom = Banner("BottomAd");
		AdSelectScript select = Get<AdSelectScript>("AdSelectScript");
		// Switching ShowTopAd takes effect within one frame and touches only the top banner.
		select.ShowTopAd = false;
		Run("frames 1");
		Assert.False(top.shown);
		Assert.True(bottom.shown);
		select.ShowTopAd = true;
		Run("frames 1");
		Assert.True(top.shown);

		// After a game and a return home, the same banner objects are still live. Only one
		// SolvorixAdObject exists, so loading homePage again adds no second one.
		Run("tap PlayerTwo", "frames 6", "tap home", "frames 6");
		Assert.Equal("homePage", Application.loadedLevelName);
		Assert.True(top && top.shown && bottom.shown);
		Assert.Equal(1, Count("SolvorixAdObject"));
	}

	[Fact]
	public void AfterTheRefreshTimeNewBannersComeWithTheAdvertisingId()
	{
		Start("homePage");
		Run("frames 3");
		UniWebView top = Banner("TopAd");
		GameObject manager = GameObject.Find("AdManager(Clone)");
		string page = top.page;
		int requests = Ads.requests.Count;
		// 1300 frames at 1/60 second each is about 21.7 seconds. By then the old banner and
		// manager test false through the bool conversion, which is false for destroyed objects,
		// and exactly one new request has been made.
		Run("frames 1300");
		Assert.False(top || manager);
		Assert.Equal(requests + 1, Ads.requests.Count);
		Assert.EndsWith("&googleIdVal=" + com.solvorix.googleadid.UserActivity.CallAdId(null), Ads.requests.Last());
		Assert.NotEqual(page, Banner("TopAd").page);
		Assert.Equal(1, Count("TopAd"));
	}

	[Fact]
	public void AnUnreachableServerBreaksNothingAndTheNextTryFollows()
	{
		AdServer gone = new AdServer(0);
		gone.Stop();
		Start("homePage", gone);
		Run("frames 3");
		Assert.Equal(0, Count("TopAd"));
		// The proxy is switched to the live server without a new start, so the next try within
		// 1300 frames reaches it.
		Proxy(Ads);
		int requests = Ads.requests.Count;
		Run("frames 1300");
		Assert.Equal(requests + 1, Ads.requests.Count);
		Assert.Contains("for 5001", Banner("TopAd").page);
	}

	[Fact]
	public void OnlyWebLinksInABannerAreOpened()
	{
		Start("homePage");
		// Only the http and https links reach Host.opened; the mailto link is left out.
		Run("frames 3", "link https://games.example/kick", "link mailto:someone@games.example", "link http://games.example/beach");
		Assert.Equal(new[] { "https://games.example/kick", "http://games.example/beach" }, Host.opened);
	}

	[Fact]
	public void DebugLogShowsTheDeviceAndAdStateBoxes()
	{
		// Start does not reset these statics, so the test sets them itself.
		LogScript.log7 = LogScript.log8 = "Not done";
		Start("homePage");
		Run("frames 3");
		Assert.Empty(Host.boxes);
		Get<SolvorixAdObject>("SolvorixAdObject(Clone)").Ad_DebugLog = true;
		Run("frames 2");
		// GUI.Box records the rectangle, a space and the text, so EndsWith matches the text part.
		Assert.Contains(Host.boxes, b => b.EndsWith(" " + SystemInfo.deviceName));
		Assert.Contains(Host.boxes, b => b.EndsWith(" " + SystemInfo.deviceModel));
		Assert.Contains(Host.boxes, b => b.EndsWith(" " + com.solvorix.googleadid.UserActivity.CallAdId(null)));
		Assert.Contains(Host.boxes, b => b.EndsWith(" " + com.solvorix.googleadid.UserActivity.GetUserAgent()));
		Assert.Contains(Host.boxes, b => b.EndsWith("AdServer: Top Bottom Created "));
	}
}

/*
 * Checks three sample scenes. A web view loads a streaming-asset file, shows a given text, or
 * reports a missing file. The top scene counts down before its web view appears. A viewport
 * camera's rect and size follow two corner objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SceneTests
{
	[Fact]
	public void LocalHtmlSceneShowsTheStreamingAssetPageOrTheText()
	{
		Start("LocalHTMLScene");
		Run("tap LoadFromFile", "frames 1");
		UniWebView view = Get<UniWebView>("WebView");
		Assert.True(view.toolBarShow && view.shown);
		Assert.Contains("<h1>Local page</h1>", view.page);
		Run("tap LoadFromText", "frames 1");
		Assert.Equal(Get<LocalHTMLSceneManager>("LocalHTMLSceneManager").htmlText, view.page);

		Get<LocalHTMLSceneManager>("LocalHTMLSceneManager").fileName = "missing.html";
		Run("tap LoadFromFile", "frames 1");
		// For a file that does not exist, the load error names the file.
		Assert.Contains("missing.html", view.loadError);
	}

	[Fact]
	public void TopSceneCountsDownAndThenSwitchesTheWebViewOn()
	{
		Start("TopScene");
		Run("frames 59");
		// The countdown text stays null for 59 frames and reads 9s at the 60th. It drops one
		// second per 60 frames, reaching 1s after 540.
		Assert.Null(Get<Text>("countDownText").text);
		Run("frames 1");
		Assert.Equal("Show web view in 9s", Get<Text>("countDownText").text);
		Run("frames 480");
		Assert.Equal("Show web view in 1s", Get<Text>("countDownText").text);
		Assert.Null(GameObject.Find("webview"));
		// The web view object exists only after 180 more frames, and the text stops at 0s.
		Run("frames 60", "frames 120");
		Assert.Equal("Show web view in 0s", Get<Text>("countDownText").text);
		Assert.NotNull(GameObject.Find("webview"));
	}

	[Fact]
	public void ViewportCameraCoversThePartOfTheScreenBetweenTheCorners()
	{
		Start("ViewportScene");
		// The screen is set after Start, since Start sets 1280 × 720 again on every start.
		UnityEngine.Screen.width = 800;
		UnityEngine.Screen.height = 600;
		Camera source = Get<Camera>("Main Camera");
		GameObject.Find("topLeft").transform.position = source.ScreenToWorldPoint(new Vector3(100, 500, 10));
		GameObject.Find("bottomRight").transform.position = source.ScreenToWorldPoint(new Vector3(300, 100, 10));
		Run("frames 1");
		Camera viewport = Get<Camera>("viewportCamera");
		// Corners at screen (100, 500) and (300, 100) on 800 × 600 give x 100 / 800 = 0.125 and y
		// 100 / 600 ≈ 0.167. They also give width 200 / 800 = 0.25 and height 400 / 600 ≈ 0.667.
		Assert.Equal(0.125f, viewport.rect.x, 3);
		Assert.Equal(0.167f, viewport.rect.y, 3);
		Assert.Equal(0.25f, viewport.rect.width, 3);
		Assert.Equal(0.667f, viewport.rect.height, 3);
		Assert.Equal(10f / 3, viewport.orthographicSize, 3);
		Assert.True(viewport.enabled);
		GameObject.Find("topLeft").SetActive(false);
		Run("frames 1");
		// With a corner inactive, GameObject.Find no longer finds it, and the viewport camera is
		// switched off.
		Assert.False(viewport.enabled);
	}
}

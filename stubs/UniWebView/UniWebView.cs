// Stand-in for the UniWebView plug-in. A native web view is a renderer, so this keeps the page and
// the frame it is shown in, and raises the plug-in's events as the native view would.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;
	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) { top = aTop; left = aLeft; bottom = aBottom; right = aRight; }
}

public struct UniWebViewMessage
{
	public string rawMessage;
	public UniWebViewMessage(string rawMessage) { this.rawMessage = rawMessage; }
}

public static class UniWebViewHelper
{
	public static int screenWidth { get { return Screen.width; } }
	public static int screenHeight { get { return Screen.height; } }
	public static string streamingAssetURLForPath(string path) { return new Uri(Path.Combine(Application.streamingAssetsPath, path)).AbsoluteUri; }
}

public class UniWebView : MonoBehaviour
{
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event LoadCompleteDelegate OnLoadComplete;

	public string url;
	public bool toolBarShow, backButtonEnable = true, bouncesEnable = true;
	public bool showSpinnerWhenLoading = true, transparentBackground;
	readonly List<string> schemes = new List<string>();
	string pendingHtml;
	bool loading;

	// What the view shows: the page, the frame on the screen, whether it is shown, and why the
	// last load failed.
	public string page { get; private set; }
	public Rect frame { get; private set; }
	public bool shown { get; private set; }
	public string loadError { get; private set; }

	public void SetShowSpinnerWhenLoading(bool show) { showSpinnerWhenLoading = show; }
	public void SetTransparentBackground(bool transparent = true) { transparentBackground = transparent; }
	public void AddUrlScheme(string scheme) { schemes.Add(scheme); }

	public void Load() { pendingHtml = null; loading = true; }
	public void LoadHTMLString(string htmlString, string baseUrl = null) { pendingHtml = htmlString; loading = true; }

	// The load completes on the view's next Update.
	void Update()
	{
		if (!loading) return;
		loading = false;
		try
		{
			page = pendingHtml ?? File.ReadAllText(new Uri(url).LocalPath);
			loadError = null;
		}
		catch (Exception e)
		{
			loadError = e.Message;
		}
		if (OnLoadComplete != null) OnLoadComplete(this, loadError == null, loadError);
	}

	public void Show()
	{
		UniWebViewOrientation orientation = Screen.width > Screen.height ? UniWebViewOrientation.LandScape : UniWebViewOrientation.Portrait;
		UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
		if (InsetsForScreenOreitation != null)
		{
			foreach (InsetsForScreenOreitationDelegate ask in InsetsForScreenOreitation.GetInvocationList()) insets = ask(this, orientation);
		}
		frame = new Rect(insets.left, insets.top, Screen.width - insets.left - insets.right, Screen.height - insets.top - insets.bottom);
		shown = true;
	}

	public void Hide() { shown = false; }

	// The user follows a link in the page: a registered scheme goes to the game as a message.
	public void FollowLink(string link)
	{
		int colon = link.IndexOf(':');
		if (colon > 0 && schemes.Contains(link.Substring(0, colon)) && OnReceivedMessage != null) OnReceivedMessage(this, new UniWebViewMessage(link));
	}
}

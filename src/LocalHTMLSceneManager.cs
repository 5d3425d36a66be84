/*
 * Shows a UniWebView either from a file under StreamingAssets or from an HTML string, and both
 * paths first get their web view from CreateWebView and then show it.
 */
using UnityEngine;
public class LocalHTMLSceneManager : MonoBehaviour {

public string fileName;

public string htmlText;

public void LoadFromFile() {
	UniWebView webView = CreateWebView();
	webView.url = UniWebViewHelper.streamingAssetURLForPath(fileName);
	webView.Load();
	webView.Show();
}

public void LoadFromText() {
	UniWebView webView = CreateWebView();
	webView.LoadHTMLString(htmlText);
	webView.Show();
}

/// <summary>
/// Reuses a GameObject named "WebView" and its UniWebView component if they exist.
/// </summary>
UniWebView CreateWebView() {
	GameObject go = GameObject.Find("WebView");
	if (go == null) {
		go = new GameObject("WebView");
	}
	
	UniWebView webView = go.GetComponent<UniWebView>();
	if (webView == null) {
		webView = go.AddComponent<UniWebView>();
	}
	// The toolbar is switched on for every call, including when an existing view is reused.
	webView.toolBarShow = true;
	return webView;
}
}

using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host's scenes as a new start of the player would, with the ad server stand-in
// reached through the proxy setting, and plays the host's typed commands.
static class Play
{
	public static readonly AdServer Ads = new AdServer(0);

	public static void Proxy(AdServer server) { HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port); }

	// A new start of the player on the given scene; the ads come from the given server.
	public static void Start(string scene, AdServer server = null)
	{
		Proxy(server ?? Ads);
		Host.Reset();
		UnityEngine.Screen.width = 1280;
		UnityEngine.Screen.height = 720;
		UnityEngine.Screen.dpi = 160;
		leftFace.count1 = 0;
		rightFace.count2 = 0;
		player1control.st1 = false;
		player2Control.st2 = false;
		homePageManager.onePlayer = false;
		SolvorixAdObject.NewAdReady = true;
		SolvorixAdObject.GoogleAdId = null;
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) Assert.True(Commands.Do(command), command);
	}

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static string State(string name) { return Get<Animator>(name).state; }
	public static Vector2 Velocity(string name) { return Get<Rigidbody2D>(name).velocity; }
	public static bool Frozen(string name) { return Get<Rigidbody2D>(name).isKinematic; }
	public static bool Lit(string star) { return Get<UISprite>(star).enabled; }
	public static int Count(string prefix) { return Host.Live().Count(o => o.name.StartsWith(prefix)); }
}

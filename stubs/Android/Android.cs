// Stand-in for the Java classes that GetInfo reaches through AndroidJavaClass, under their full
// names: Unity's player activity, and the ad library's class that reads the device's advertising
// id and the web view's user agent.
using System;
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
	}
}

namespace com.solvorix.googleadid
{
	public class UserActivity
	{
		// An advertising id is a random id that the device keeps until the user resets it.
		static readonly string advertisingId = Guid.NewGuid().ToString();

		public static string CallAdId(AndroidJavaObject activity) { return advertisingId; }

		public static string GetUserAgent() { return "Dalvik/2.1.0 (Linux; U; " + Environment.OSVersion + ")"; }
	}
}

/*
 * Static text slots that the ad scripts write status into. SolvorixAdObject draws them on screen.
 * Each reads "Not done" until written.
 */
using UnityEngine;

public class LogScript : MonoBehaviour {

	/// <summary>
	/// Set every frame from SolvorixAdObject's Ad_DebugLog.
	/// </summary>
	public static bool logEnable;
	public static string log1 = "Not done";
	public static string log2 = "Not done";
	public static string log3 = "Not done";
	public static string log4 = "Not done";
	public static string log5 = "Not done";
	public static string log6 = "Not done";
	public static string log7 = "Not done";
	public static string log8 = "Not done";
	public static string log9 = "Not done";
	public static string log10 = "Not done";
	public static string log11 = "Not done";
	public static string log12 = "Not done";
	public static string log13= "Not done";
}

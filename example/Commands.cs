// The device's and the engine's side of a session: typed commands in, the screen out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public const string Help = "frames N | tap NAME | touch TAG | touch X Y | release [FINGER] | key Escape | hit A B | click NAME | link URL";

	// Runs one command in one frame (frames N: N frames). False for a command it does not know.
	public static bool Do(string line)
	{
		// Runs of spaces are ignored. An empty line leaves no words, so it switches on "" and
		// returns false.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Commands that look objects up are handed to Host.Frame as actions rather than run here,
		// so no lookup happens while parsing.
		Action events = null;
		switch (w.Length == 0 ? "" : w[0])
		{
			case "frames":
				Host.Frames(w.Length > 1 ? int.Parse(w[1]) : 1);
				return true;
			case "tap":
				// Only the first active object with a public method of that name is chosen, and
				// First throws when none has one. The message then goes to every behaviour of that
				// object.
				events = () => Host.Live().First(o => o.activeInHierarchy && o.components.Any(c => c is MonoBehaviour && c.GetType().GetMethod(w[1]) != null)).SendMessage(w[1]);
				break;
			case "touch":
				// Two numbers are a screen point. One word is a tag, and the first active object
				// with that tag is projected through the main camera.
				Host.Touch(w.Length > 2 ? new Vector2(float.Parse(w[1]), float.Parse(w[2]))
					: (Vector2)Camera.main.WorldToScreenPoint(Host.Live().First(o => o.tag == w[1] && o.activeInHierarchy).transform.position));
				break;
			case "release":
				Host.Release(w.Length > 1 ? int.Parse(w[1]) : -1);
				break;
			case "key":
				Host.PressKey(Enum.Parse<KeyCode>(w[1]));
				break;
			case "hit":
				events = () => Host.Collide(Named(w[1]), Named(w[2]));
				break;
			case "click":
				events = () => Host.Click(Named(w[1]));
				break;
			case "link":
				// Shown views whose page contains the URL sort first; otherwise the first shown
				// view follows it. With no shown view, First throws.
				events = () => Views().Where(v => v.shown).OrderByDescending(v => v.page != null && v.page.Contains(w[1])).First().FollowLink(w[1]);
				break;
			default:
				return false;
		}
		Host.Frame(events);
		return true;
	}

	static GameObject Named(string name)
	{
		// This throws instead of returning null, so a mistyped name fails the command at once.
		return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
	}

	static IEnumerable<UniWebView> Views()
	{
		return Host.Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<UniWebView>());
	}

	// How far the object is turned, in degrees, from the angle of its x axis.
	public static double Angle(Transform t)
	{
		// For example, a 90 degree turn about z takes the x axis to (0, 1, 0), and Atan2(1, 0)
		// gives 90. Results lie between -180 and 180.
		Vector3 right = t.rotation * new Vector3(1, 0, 0);
		return Math.Atan2(right.y, right.x) * 180 / Math.PI;
	}

	// Each active object that shows something, then the URLs opened, the sound and the GUI boxes.
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("== " + Application.loadedLevelName + ", frame " + Host.frame);
		foreach (GameObject o in Host.Live().Where(o => o.activeInHierarchy))
		{
			List<string> shows = new List<string>();
			foreach (Component c in o.components)
			{
				switch (c)
				{
					case SpriteRenderer r when r.enabled && r.sprite != null: shows.Add("sprite " + r.sprite.name); break;
					case UISprite u when u.enabled: shows.Add("lit"); break;
					case UILabel l: shows.Add("label \"" + l.text + "\""); break;
					case TextMesh t: shows.Add("text \"" + t.text?.Replace("\n", " / ") + "\""); break;
					case Text t: shows.Add("text \"" + t.text + "\""); break;
					case Animator a when a.enabled && a.state != null: shows.Add("playing " + a.state); break;
					case Rigidbody2D b: shows.Add("velocity " + b.velocity + (b.isKinematic ? " frozen" : " moving")); break;
					case Camera cam: shows.Add("camera " + cam.rect + " size " + cam.orthographicSize.ToString("F3") + (cam.enabled ? " on" : " off")); break;
					case UniWebView v:
						// Whitespace in the page, line breaks included, collapses to single
						// spaces.
						shows.Add(!v.shown ? "web view hidden" + (v.loadError != null ? ", load failed: " + v.loadError : "")
							: "web view at " + v.frame + ": " + (v.page == null ? "loading" : string.Join(" ", v.page.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))));
						break;
				}
			}
			// Objects with nothing to show are left off the screen.
			if (shows.Count == 0) continue;
			double angle = Angle(o.transform);
			// Turns under 0.05 degrees are dropped so rounding noise does not show. The cast to
			// Vector2 drops z.
			s.AppendLine(o.name + " at " + (Vector2)o.transform.position + (Math.Abs(angle) > 0.05 ? " turned " + angle.ToString("F1") : "") + ": " + string.Join(", ", shows));
		}
		foreach (string url in Host.opened) s.AppendLine("opened " + url);
		s.AppendLine("sound " + (AudioListener.pause ? "off" : "on"));
		foreach (string box in Host.boxes) s.AppendLine("box " + box);
		return s.ToString();
	}
}

// Stand-in for Unity's built-in components (UnityEngine, UnityEngine.UI): plain physics, camera,
// animator, renderers and text, with the members the game calls.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }

	// No gravity and no collision response: a body that is not kinematic moves by its velocity.
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity = velocity + force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 p)
		{
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		public Vector2 normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		// Only the zero direction is used: the collider whose box holds the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			BoxCollider2D box = Host.Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>())
				.FirstOrDefault(b => b.enabled && b.Holds(origin));
			return new RaycastHit2D { collider = box, point = origin };
		}
	}

	// Orthographic: orthographicSize is half the view's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get { return Host.Live().Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) { state = stateName; }
		// Ends the recorder's playback mode, which the stand-in never enters.
		public void StopPlayback() { }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

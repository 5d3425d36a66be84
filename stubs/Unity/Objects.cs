// Stand-in for Unity's object model (UnityEngine): objects, components, transforms and behaviours,
// with the members the game calls. The frame loop that drives them is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Objects, game objects, components, transforms and behaviours whose lifetime and scene
	/// membership live in the static Host. Destroy only queues the object in Host.doomed.
	/// AddComponent sends Awake through Host only to objects in the scene. InvokeRepeating records
	/// due times against Host.clock.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		public static void Destroy(Object obj) { Host.doomed.Add(obj); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { Host.GameObjectOf(target).kept = true; }
		public static Object Instantiate(Object original) { return Host.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		// A new object joins the current scene.
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This only sets the flag; unlike Unity, it sends no OnEnable or OnDisable to the
		/// components.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (inScene && c is MonoBehaviour mb) Host.Send(mb, "Awake");
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) Host.Send(mb, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				// The local position and rotation are kept, so the world position can change. This
				// is unlike Unity's parent setter, which keeps the world position.
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		// In the object's own axes, as Unity's default.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Host.Invocation> invokes = new List<Host.Invocation>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Host.Invocation { method = methodName, due = Host.clock + time, rate = repeatRate });
		}

		public void CancelInvoke() { invokes.Clear(); }
	}
}

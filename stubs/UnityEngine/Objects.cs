// Part of the engine stand-in (stubs/UnityEngine): a plain replacement for the Unity engine, not Unity itself.
// Objects, game objects, components and behaviours, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws InvalidCastException.
		/// Unity instead clones that component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone((GameObject)original, go => { go.transform.position = position; go.transform.rotation = rotation; });
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if (Alive(obj))
				Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool self = true, kept;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform t;

		public GameObject(string name)
		{
			this.name = name;
			t = Add(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public bool active { get { return self; } set { self = value; } }

		public void SetActiveRecursively(bool state)
		{
			self = state;
			foreach (Transform child in t.children)
				child.gameObject.SetActiveRecursively(state);
		}

		internal T Add<T>(T c) where T : Component
		{
			c.go = this;
			c.order = ++Host.sequence;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { return Add(new T()); }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					received |= Host.Call((MonoBehaviour)c, methodName, value);
			if (!received)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Host.objects.Find(go => go.self && !go.destroyed && go.OnPath(path, path.Length - 1));
		}

		bool OnPath(string[] path, int i)
		{
			if (this.name != path[i])
				return false;
			if (i == 0)
				return true;
			Transform parent = t.parent;
			return parent != null && parent.gameObject.OnPath(path, i - 1);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(go => go.self && !go.destroyed && go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal long order;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public Collider collider { get { return go.collider; } }

		// After Instantiate has copied the fields: a component that owns data of its own copies it here.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		/// <summary>
		/// Returns nothing rather than Unity's Coroutine, so a script cannot yield the started
		/// routine or hand it to StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		[NonSerialized] Transform up;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return up; }
			set { Vector3 p = position; SetParent(value); position = p; }
		}

		internal void SetParent(Transform p)
		{
			if (up != null)
				up.children.Remove(this);
			up = p;
			if (p != null)
				p.children.Add(this);
		}

		public Transform root { get { return up == null ? this : up.root; } }

		public Vector3 position
		{
			// The world position only adds the parent's position, ignoring the parent's rotation
			// and scale, which Unity applies.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 eulerAngles
		{
			// Euler angles are summed axis by axis rather than composed as rotations, as Unity
			// does.
			get { return up == null ? localEulerAngles : up.eulerAngles + localEulerAngles; }
			set { localEulerAngles = up == null ? value : value - up.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double toDegrees = 180 / Math.PI;
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees);
			float yaw = (float)(Math.Atan2(d.x, d.z) * toDegrees);
			eulerAngles = new Vector3(pitch, yaw, 0);
		}
	}
}

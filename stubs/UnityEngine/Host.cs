// Part of the engine stand-in (stubs/UnityEngine): a plain replacement for the Unity engine, not Unity itself.
// The host API that example/ and the tests drive the engine with: levels, the frame loop, touches and keys, and what a person sees.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		public const float framesPerSecond = 30;
		public const float scale = 0.01f;	// world units a screen pixel, for every camera

		public static Action<string> Print = Console.WriteLine;
		public static readonly List<string> errors = new List<string>();
		public static string prefsFile;
		public static bool quit;
		public static int vibrations;
		public static bool adsShown { get { return AndroidJNI.adsShown; } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static readonly Dictionary<string, int> levelNames = new Dictionary<string, int>();
		internal static long sequence, frame;
		internal static int pendingLevel = -1;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public long stepped;
		}

		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Touch? nextTouch;
		static KeyCode nextKey;
		static Vector2 lastTouch;

		// Forgets everything: objects, levels, saved preferences in memory, time and input.
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			levelNames.Clear();
			builders.Clear();
			routines.Clear();
			touching.Clear();
			errors.Clear();
			sequence = frame = 0;
			pendingLevel = -1;
			prefsFile = null;
			PlayerPrefs.values.Clear();
			quit = false;
			vibrations = 0;
			AndroidJNI.adsShown = false;
			Application.loadedLevel = 0;
			Time.timeScale = 1;
			Time.time = Time.deltaTime = 0;
			Screen.width = 640;
			Screen.height = 960;
			Input.touch = nextTouch = null;
			Input.key = nextKey = KeyCode.None;
			Input.mousePosition = Vector3.zero;
		}

		public static void UsePrefsFile(string path)
		{
			prefsFile = path;
			PlayerPrefs.Load();
		}

		public static void Level(int index, string name, Action build)
		{
			levelNames[name] = index;
			builders[index] = build;
		}

		// Takes a template out of the level: it is not found, updated or hit until it is instantiated.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void Load(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.kept)
					DestroyNow(go);
			Application.loadedLevel = index;
			Print("level " + index + " " + LevelName(index));
			Action build;
			if (builders.TryGetValue(index, out build) && build != null)
				build();
			foreach (GameObject go in objects.ToArray())
				if (go.self)
					foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
						Awake(m);
		}

		public static void Frame()
		{
			if (quit)
				return;
			frame++;
			// Time.deltaTime is fixed at timeScale / 30 every frame, unlike Unity, where it
			// follows the real time the last frame took.
			Time.deltaTime = Time.timeScale / framesPerSecond;
			Time.time += Time.deltaTime;
			Input.touch = nextTouch;
			Input.key = nextKey;
			if (nextTouch.HasValue)
				Input.mousePosition = nextTouch.Value.position;
			nextTouch = null;
			nextKey = KeyCode.None;

			foreach (MonoBehaviour m in Behaviours())
				if (Runs(m) && !m.started)
				{
					Awake(m);
					m.started = true;
					Call(m, "Start", null);
				}
			foreach (MonoBehaviour m in Behaviours())
				if (Runs(m) && m.started)
					Call(m, "Update", null);
			Collide();
			foreach (Routine r in routines.ToArray())
				if (!Object.Alive(r.owner) || !Object.Alive(r.owner.go))
					routines.Remove(r);
				else if (r.stepped < frame && Time.time >= r.wake - 0.0001f)
					Step(r);
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time + 0.0001f)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			Input.touch = null;
			Input.key = KeyCode.None;
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds * framesPerSecond); i > 0; i--)
				Frame();
		}

		// One frame of a touch at (x, y) in the given phase.
		public static void Touch(TouchPhase phase, float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			nextTouch = new Touch { phase = phase, position = p, deltaPosition = phase == TouchPhase.Began ? new Vector2() : p - lastTouch };
			lastTouch = p;
			Frame();
		}

		public static void Tap(float x, float y)
		{
			Touch(TouchPhase.Began, x, y);
			Touch(TouchPhase.Ended, x, y);
		}

		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			Touch(TouchPhase.Began, x1, y1);
			Touch(TouchPhase.Moved, (x1 + x2) / 2, (y1 + y2) / 2);
			Touch(TouchPhase.Ended, x2, y2);
		}

		public static void Key(KeyCode key)
		{
			nextKey = key;
			Frame();
		}

		// Puts an object where the physics engine would have moved it.
		public static bool Move(string name, Vector3 position)
		{
			GameObject go = GameObject.Find(name);
			if (go != null)
				go.transform.position = position;
			return go != null;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			r.stepped = frame;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Error(e); more = false; }
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			// Only WaitForSeconds delays a coroutine here, and any other yielded value resumes it
			// on the next frame. That includes a nested IEnumerator or coroutine, which Unity
			// would wait on until it finishes.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = wait == null ? 0 : Time.time + wait.seconds;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).OrderByDescending(m => m.order).ToArray();
		}

		static bool Runs(MonoBehaviour m) { return Object.Alive(m) && m.go.self && m.enabled; }

		static void Awake(MonoBehaviour m)
		{
			if (m.awoken)
				return;
			m.awoken = true;
			Call(m, "Awake", null);
		}

		// Calls a message by name, whatever its access; one that returns IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour m, string name, object value)
		{
			string key = m.GetType().FullName + "." + name;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type t = m.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
				messages[key] = method;
			}
			if (method == null)
				return false;
			try
			{
				IEnumerator routine = method.Invoke(m, method.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
				if (routine != null)
					StartCoroutine(m, routine);
			}
			catch (TargetInvocationException e) { Error(e.InnerException); }
			return true;
		}

		static void Error(Exception e)
		{
			string line = e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim();
			errors.Add(line);
			Console.Error.WriteLine(line);
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return objects.Where(go => go.self).SelectMany(go => go.components.OfType<Collider>()).ToArray();
		}

		// Two colliders that begin to overlap each get OnCollisionEnter, the other's object in the Collision.
		static void Collide()
		{
			HashSet<object> dying = new HashSet<object>(destroys.Where(d => d.Value <= Time.time + 0.0001f).Select(d => (object)d.Key), ReferenceEqualityComparer.Instance);
			Collider[] all = Colliders().Where(c => !Dying(c, dying)).OrderBy(c => c.order).ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			// Any two overlapping colliders get OnCollisionEnter here, with no Rigidbody needed as
			// Unity requires. It runs once per frame after Update, and no OnCollisionStay or
			// OnCollisionExit is ever sent.
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (Physics.Overlap(all[i].transform, all[j].transform))
						now.Add(Tuple.Create(all[i], all[j]));
			Tuple<Collider, Collider>[] begun = now.Where(p => !touching.Contains(p)).ToArray();
			touching = now;
			foreach (Tuple<Collider, Collider> p in begun)
			{
				Enter(p.Item1, p.Item2);
				Enter(p.Item2, p.Item1);
			}
		}

		// Destroyed at the end of this frame, with itself or an object above it: the physics no longer sees it.
		static bool Dying(Collider c, HashSet<object> dying)
		{
			if (dying.Contains(c))
				return true;
			for (Transform t = c.transform; t != null; t = t.parent)
				if (dying.Contains(t.gameObject))
					return true;
			return false;
		}

		static void Enter(Collider self, Collider other)
		{
			if (Object.Alive(self))
				foreach (MonoBehaviour m in self.go.components.OfType<MonoBehaviour>().ToArray())
					Call(m, "OnCollisionEnter", new Collision { gameObject = other.go });
		}

		static void DestroyNow(Object o)
		{
			if (!Object.Alive(o))
				return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				c.go.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			go.transform.parent = null;
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		// Instantiate: clones the object with its children and components, pointing references inside the original at their clones.
		internal static GameObject Clone(GameObject original, Action<GameObject> place)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, map);
			if (place != null)
				place(root);
			foreach (object clone in map.Values.ToArray())
				if (clone is MonoBehaviour && ((MonoBehaviour)clone).go.self)
					Awake((MonoBehaviour)clone);
			return root;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			GameObject clone = new GameObject(original.name) { tag = original.tag, self = original.self };
			map[original] = clone;
			clone.transform.SetParent(parent);
			foreach (Component c in original.components)
				map[c] = c is Transform ? clone.transform : clone.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, clone.transform, map);
			return clone;
		}

		static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized)
						f.SetValue(target, Map(f.GetValue(source), map));
			((Component)target).Cloned();
		}

		static object Map(object value, Dictionary<object, object> map)
		{
			object clone;
			if (value is Object && map.TryGetValue(value, out clone))
				return clone;
			Array array = value as Array;
			if (array == null)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Map(array.GetValue(i), map), i);
			return copy;
		}

		// What a person sees: the level, then each active object with what can be seen or heard of it.
		public static string Describe()
		{
			StringBuilder text = new StringBuilder("level " + Application.loadedLevel + " " + LevelName(Application.loadedLevel) + "\n");
			foreach (GameObject go in objects.Where(o => o.self))
			{
				List<string> seen = new List<string>();
				foreach (Component c in go.components)
				{
					GUITexture gui = c as GUITexture;
					if (gui != null && gui.enabled)
						seen.Add("texture " + gui.texture + " at " + gui.screenRect + " colour " + gui.color);
					if (c is GUIText && ((GUIText)c).enabled)
						seen.Add("text \"" + ((GUIText)c).text + "\"");
					if (c is TextMesh)
						seen.Add("text \"" + ((TextMesh)c).text + "\"");
					Renderer r = c as Renderer;
					if (r != null)
						seen.Add("renderer " + (r.enabled ? "on " : "off ") + r.material.mainTexture + " colour " + r.material.color + " offset " + r.material.mainTextureOffset);
					AudioSource a = c as AudioSource;
					if (a != null && a.enabled && a.isPlaying)
						seen.Add("audio " + (a.clip == null ? "" : a.clip.name + " ") + "playing at volume " + F(a.volume));
					Animation an = c as Animation;
					if (an != null && an.clip != null && an[an.clip].enabled)
						seen.Add("animation " + an.clip + " at " + F(an[an.clip].time));
					if (c is Camera)
						seen.Add("camera fov " + F(((Camera)c).fov));
					if (c is Collider)
						seen.Add(TapPoint(go.transform.position));
				}
				if (seen.Count > 0)
				{
					Vector3 angles = go.transform.eulerAngles;
					string turned = angles.x == 0 && angles.y == 0 && angles.z == 0 ? "" : " turned " + angles;
					text.Append("  " + go.name + ": " + string.Join(", ", seen.Where(s => s != null)) + ", at " + go.transform.position + turned + "\n");
				}
			}
			return text.ToString();
		}

		// Where on the screen a person taps to hit a point: through the first camera that sees it.
		static string TapPoint(Vector3 p)
		{
			foreach (GameObject go in objects.Where(o => o.self && o.GetComponent<Camera>() != null))
			{
				Vector3 c = go.transform.position;
				float x = (p.x - c.x) / scale + Screen.width / 2f, y = (p.y - c.y) / scale + Screen.height / 2f;
				if (p.z > c.z && x >= 0 && x <= Screen.width && y >= 0 && y <= Screen.height)
					return "tap (" + F(x) + ", " + F(y) + ")";
			}
			return null;
		}

		public static string Prefs()
		{
			return string.Concat(PlayerPrefs.values.Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture) + "\n"));
		}

		static string LevelName(int index) { return levelNames.FirstOrDefault(p => p.Value == index).Key; }

		internal static string F(float v) { return Math.Round(v, 2).ToString("0.##", CultureInfo.InvariantCulture); }
	}
}

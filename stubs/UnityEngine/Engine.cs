// Part of the engine stand-in (stubs/UnityEngine): a plain replacement for the Unity engine, not Unity itself.
// Time, input, levels, physics, saved preferences, and plain stand-ins for the phone's vibrator and for the Android activity that shows ads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// Counted from the host's frames rather than read from a clock, unlike Unity, where it is
		/// the real time elapsed.
		/// </summary>
		public static float realtimeSinceStartup { get { return Host.frame / Host.framesPerSecond; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Menu }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		internal static Touch? touch;
		internal static KeyCode key;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and the single current touch is returned, unlike Unity, which
		/// returns the touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) { return touch.Value; }
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return Phase(button) == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return Phase(button) == TouchPhase.Ended; }
		public static bool GetMouseButton(int button) { TouchPhase? p = Phase(button); return p.HasValue && p != TouchPhase.Ended && p != TouchPhase.Canceled; }
		public static bool GetKeyDown(KeyCode k) { return key == k && k != KeyCode.None; }

		static TouchPhase? Phase(int button) { return button == 0 && touch.HasValue ? touch.Value.phase : (TouchPhase?)null; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size that can be assigned, unlike Unity, whose Screen.width and height are
		/// read-only and report the actual display.
		/// </summary>
		public static int width = 640, height = 960;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Host.pendingLevel = index; }

		public static void LoadLevel(string name)
		{
			if (Host.levelNames.ContainsKey(name))
				LoadLevel(Host.levelNames[name]);
			else
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded");
		}

		/// <summary>
		/// Only sets Host.quit and prints, where Unity closes the running player.
		/// </summary>
		public static void Quit()
		{
			Host.quit = true;
			Host.Print("quit");
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Host.Colliders())
			{
				float t = Enter(ray, c.transform);
				if (t <= distance && t < nearest)
				{
					nearest = t;
					hitInfo.collider = c;
					hitInfo.point = ray.origin + ray.direction * t;
				}
			}
			return hitInfo.collider != null;
		}

		// The distance at which the ray enters the box (0 when it starts inside), or infinity when it misses.
		static float Enter(Ray ray, Transform box)
		{
			Vector3 p = box.position, s = box.localScale;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { p.x - Math.Abs(s.x) / 2, p.y - Math.Abs(s.y) / 2, p.z - Math.Abs(s.z) / 2 };
			float[] max = { p.x + Math.Abs(s.x) / 2, p.y + Math.Abs(s.y) / 2, p.z + Math.Abs(s.z) / 2 };
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < min[i] || o[i] > max[i])
						return float.PositiveInfinity;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.PositiveInfinity;
		}

		internal static bool Overlap(Transform a, Transform b)
		{
			Vector3 d = a.position - b.position, s = a.localScale, t = b.localScale;
			return Math.Abs(d.x) * 2 < Math.Abs(s.x) + Math.Abs(t.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y) + Math.Abs(t.y) && Math.Abs(d.z) * 2 < Math.Abs(s.z) + Math.Abs(t.z);
		}
	}

	// Kept in memory, and written through to Host.prefsFile when the host names one.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		/// <summary>
		/// Each Set writes the whole file at once, whereas Unity writes preferences to disk on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }

		internal static void Load()
		{
			values.Clear();
			if (Host.prefsFile == null || !File.Exists(Host.prefsFile))
				return;
			foreach (string line in File.ReadAllLines(Host.prefsFile))
			{
				string[] part = line.Split('\t');
				if (part.Length == 3)
					values[part[0]] = part[1] == "float" ? (object)float.Parse(part[2], CultureInfo.InvariantCulture) : int.Parse(part[2], CultureInfo.InvariantCulture);
			}
		}

		static void Save()
		{
			if (Host.prefsFile != null)
				File.WriteAllLines(Host.prefsFile, values.Select(p => p.Key + "\t" + (p.Value is float ? "float" : "int") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	// The phone's vibrator: the host reports each vibration.
	public static class iPhoneUtils
	{
		public static void Vibrate()
		{
			Host.vibrations++;
			Host.Print("vibrate");
		}
	}

	public struct jvalue
	{
		public IntPtr l;
	}

	// The Android side that AdMobController talks to: UnityPlayer.currentActivity is an AdMobTestActivity,
	// whose EnableAds and DisableAds turn its shown-ads flag on and off. No ad network is contacted.
	public static class AndroidJNI
	{
		const string Player = "com/unity3d/player/UnityPlayer", AdActivity = "com/vellera/angryvirus/AdMobTestActivity";

		sealed class JavaObject
		{
			public string javaClass;
			public bool adsShown;
		}

		static readonly List<object> handles = new List<object>();
		static readonly JavaObject currentActivity = new JavaObject { javaClass = AdActivity };

		internal static bool adsShown { get { return currentActivity.adsShown; } set { currentActivity.adsShown = value; } }

		static IntPtr Handle(object o)
		{
			int i = handles.IndexOf(o);
			if (i < 0)
			{
				handles.Add(o);
				i = handles.Count - 1;
			}
			return new IntPtr(i + 1);
		}

		static object Get(IntPtr handle) { return handle == IntPtr.Zero ? null : handles[(int)handle - 1]; }

		/// <summary>
		/// Attaches nothing and returns 0, where Unity attaches the calling thread to the Java VM.
		/// </summary>
		public static int AttachCurrentThread() { return 0; }

		public static IntPtr FindClass(string name) { return name == Player || name == AdActivity ? Handle(name) : IntPtr.Zero; }

		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig)
		{
			return (string)Get(clazz) == Player && name == "currentActivity" ? Handle(Player + "." + name) : IntPtr.Zero;
		}

		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID)
		{
			return (string)Get(fieldID) == Player + ".currentActivity" ? Handle(currentActivity) : IntPtr.Zero;
		}

		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig)
		{
			bool known = (string)Get(clazz) == AdActivity && (name == "EnableAds" || name == "DisableAds") && sig == "()V";
			return known ? Handle(AdActivity + "." + name) : IntPtr.Zero;
		}

		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
		{
			JavaObject o = Get(obj) as JavaObject;
			return o != null && o.javaClass == (string)Get(clazz);
		}

		public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			JavaObject o = (JavaObject)Get(obj);
			string method = (string)Get(methodID);
			if (!method.StartsWith(o.javaClass + "."))
				throw new InvalidOperationException("no method " + method + " on " + o.javaClass);
			o.adsShown = method.EndsWith(".EnableAds");
			Host.Print(o.adsShown ? "ads shown" : "ads hidden");
		}
	}
}

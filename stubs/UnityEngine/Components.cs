// Part of the engine stand-in (stubs/UnityEngine): a plain replacement for the Unity engine, not Unity itself.
// The engine's components and assets that the scripts use: they hold what a person would see or hear, and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = new Color(1, 1, 1, 1);

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void Cloned() { material = material.Copy(); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public int plays;	// host API: how many times Play was called

		public void Play() { isPlaying = true; plays++; }
		public void Pause() { isPlaying = false; }
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public bool enabled;

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new List<AnimationState>();
		public string clip;	// host API: the clip last played

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state = states.Find(s => s.name == name);
				if (state == null)
					states.Add(state = new AnimationState { name = name });
				return state;
			}
		}

		public bool Play(string name)
		{
			AnimationState state = this[name];
			state.enabled = true;
			state.time = 0;
			clip = name;
			return true;
		}

		public void Rewind() { states.ForEach(s => s.time = 0); }
		public void Sample() { }

		internal override void Cloned() { states = states.ConvertAll(s => s.Copy()); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The texture's rectangle on the screen, in pixels.
		public Rect screenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}

		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = screenRect;
			return screenPosition.x >= r.x && screenPosition.x <= r.x + r.width && screenPosition.y >= r.y && screenPosition.y <= r.y + r.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public float fov = 60;

		public static Camera main
		{
			get
			{
				GameObject go = Host.objects.Find(o => o.self && !o.destroyed && o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera { get { return main; } }

		// Plainly orthographic: the screen point lands on the camera's plane, Host.scale world units a pixel, and the ray looks along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * Host.scale, (position.y - Screen.height / 2f) * Host.scale, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	// An axis-aligned box at the object's world position, its size the object's scale.
	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}
}

// Stand-in for Unity's animation, audio and rendering components. Animation really plays its clips over time and sends
// their events by name; there is no renderer, so cameras, materials and textures only keep what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		internal readonly AnimationClip clip;
		internal bool enabled;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;

		internal AnimationState(AnimationClip clip) { this.clip = clip; wrapMode = clip.wrapMode; }

		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / clip.length; } set { time = value * clip.length; } }

		// Moves the clip on and sends the events passed on the way to the object; a Once clip stops and rewinds at its end.
		internal void Step(float delta, GameObject target)
		{
			float from = time;
			time += delta * speed;
			bool loop = wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong;
			float lo = Mathf.Min(from, time), hi = Mathf.Max(from, time);
			foreach (AnimationEvent e in clip.events.ToArray())
			{
				int passes = loop ? (int)(Mathf.Floor((hi - e.time) / clip.length) - Mathf.Floor((lo - e.time) / clip.length)) : e.time > lo && e.time <= hi ? 1 : 0;
				for (int i = 0; i < passes && enabled; i++) target.SendMessage(e.functionName, null, SendMessageOptions.RequireReceiver);
			}
			bool ended = speed >= 0 ? time >= clip.length : time <= 0;
			if (ended && (wrapMode == WrapMode.Once || wrapMode == WrapMode.Default))
			{
				enabled = false;
				time = 0;
			}
		}
	}

	public class Animation : Behaviour
	{
		internal static readonly List<Animation> all = new List<Animation>();

		[SerializeField] List<AnimationClip> clips = new List<AnimationClip>();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips.Add(clip);
			if (this.clip == null) this.clip = clip;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
				{
					AnimationClip c = clips.Find(x => x.name == name);
					if (c == null) return null;
					state = states[name] = new AnimationState(c);
				}
				return state;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values)
				{
					if (s.enabled) return true;
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public bool Play() { return clip != null && Play(clip.name); }

		// Stops the others; a clip already playing goes on from where it is, as in Unity.
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState s in states.Values)
			{
				if (s != state) Rewind(s);
			}
			state.enabled = true;
			return true;
		}

		public void CrossFade(string name, float fadeLength) { Play(name); }

		public void Stop()
		{
			foreach (AnimationState s in states.Values) Rewind(s);
		}

		static void Rewind(AnimationState s)
		{
			s.enabled = false;
			s.time = 0;
		}

		internal static void StepAll(float delta)
		{
			foreach (Animation a in all.ToArray())
			{
				if (!a.enabled || a.destroyed || !a.gameObject.activeInHierarchy) continue;
				foreach (AnimationState s in new List<AnimationState>(a.states.Values))
				{
					if (s.enabled) s.Step(delta, a.gameObject);
				}
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	// A blank image: no pixels, a plain size.
	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;
		public int renderQueue = 2000;

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
		public void SetColor(string propertyName, Color color) { if (propertyName == "_Color") this.color = color; }
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[] { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float depth;
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		float aspectValue = -1f;

		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
		public float aspect { get { return aspectValue > 0 ? aspectValue : (float)Screen.width / Screen.height; } set { aspectValue = value; } }

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// Perspective projection to pixels, z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2) * p.z;
			if (Mathf.Abs(h) < 1e-6f) h = 1e-6f;
			float x = (p.x / (h * aspect) + 1) / 2 * Screen.width * rect.width + rect.x * Screen.width;
			float y = (p.y / h + 1) / 2 * Screen.height * rect.height + rect.y * Screen.height;
			return new Vector3(x, y, p.z);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}

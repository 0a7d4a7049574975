// Stand-in for Unity's animation, audio and rendering components. Animation really plays its clips over time, moves the
// bones their curves animate and sends their events by name; there is no renderer, so cameras, materials and textures
// only keep what the scripts set.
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

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) : this(time, value, 0, 0) { }

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		// Hermite between the keys with their tangents, as Unity evaluates a curve; the end values hold outside them.
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (time > b.time) continue;
				float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * dt * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly List<BoneCurve> curves = new List<BoneCurve>();

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }

		// A bone's local position over the clip: relativePath from the animated object ("" for itself), property
		// "localPosition.x", ".y" or ".z" of a Transform, the only curves the game's clips need.
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			if (type != typeof(Transform) || !propertyName.StartsWith("localPosition.")) throw new ArgumentException("only a Transform's localPosition is animated here: " + propertyName);
			curves.Add(new BoneCurve { path = relativePath, axis = propertyName[14], curve = curve });
		}
	}

	class BoneCurve
	{
		internal string path;
		internal char axis;
		internal AnimationCurve curve;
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

		// Moves the clip on, sends the events passed on the way to the object and poses the bones its curves animate; a Once
		// clip stops and rewinds at its end, after posing its last frame.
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
			if (enabled) Pose(target, loop ? Mathf.Repeat(time, clip.length) : Mathf.Clamp(time, 0, clip.length));
			bool ended = speed >= 0 ? time >= clip.length : time <= 0;
			if (ended && (wrapMode == WrapMode.Once || wrapMode == WrapMode.Default))
			{
				enabled = false;
				time = 0;
			}
		}

		void Pose(GameObject target, float at)
		{
			foreach (BoneCurve c in clip.curves)
			{
				Transform bone = c.path.Length == 0 ? target.transform : target.transform.Find(c.path);
				if (bone == null) continue;
				Vector3 p = bone.localPosition;
				float v = c.curve.Evaluate(at);
				if (c.axis == 'x') p.x = v; else if (c.axis == 'y') p.y = v; else p.z = v;
				bone.localPosition = p;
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
				// The states playing when the frame's animation update begins: one an event starts moves from the next frame.
				List<AnimationState> playing = new List<AnimationState>();
				foreach (AnimationState s in a.states.Values)
				{
					if (s.enabled) playing.Add(s);
				}
				foreach (AnimationState s in playing)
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

// Stand-in for the Unity engine: built-in components and assets that keep state only (nothing is
// rendered or simulated): particle systems, legacy animations, audio clips, cameras, colliders, textures, text assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[NonSerialized] readonly List<float> deaths = new List<float>();
		[NonSerialized] bool playing;

		public Color startColor = Color.white;
		public float startLifetime = 5f;

		public bool isPlaying { get { return playing; } }

		/// <summary>Particles still alive.</summary>
		public int particleCount
		{
			get
			{
				deaths.RemoveAll(d => d <= Time.time);
				return deaths.Count;
			}
		}

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}

		public void Play(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = true; }

		public void Clear(bool withChildren = true) { foreach (ParticleSystem p in Systems(withChildren)) p.deaths.Clear(); }

		public void Emit(int count)
		{
			for (int i = 0; i < count; i++) deaths.Add(Time.time + startLifetime);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		/// <summary>Stand-in: the host sets the length a real clip takes from its curves.</summary>
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Once;
	}

	/// <summary>A sound asset; it keeps its name only.</summary>
	public class AudioClip : Object
	{
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;

		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	/// <summary>Legacy animation: playing states advance their time each frame by speed.</summary>
	public class Animation : Behaviour, IEnumerable, IEngineMessages
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[SerializeField] List<string> m_ClipNames = new List<string>();
		[NonSerialized] List<AnimationState> states;

		List<AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new List<AnimationState>();
					for (int i = 0; i < m_Clips.Count; i++)
						states.Add(new AnimationState { name = m_ClipNames[i], clip = m_Clips[i], wrapMode = m_Clips[i].wrapMode });
				}
				return states;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			m_Clips.Add(clip);
			m_ClipNames.Add(newName);
			States.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
		}

		public AnimationState this[string name]
		{
			get { return States.Find(s => s.name == name); }
		}

		public bool isPlaying { get { return States.Exists(s => s.enabled); } }

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play()
		{
			return clip != null && Play(m_ClipNames[m_Clips.IndexOf(clip)]);
		}

		/// <summary>Plays the named state from its start and stops the others.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!\nPlease attach an animation clip with the name '" + animation + "' or call this function only for existing animations.", this);
				return false;
			}
			foreach (AnimationState s in States) s.enabled = false;
			state.enabled = true;
			// Unlike Unity, this Play always rewinds the named state to its start (or to its end
			// when its speed is negative). Unity leaves an animation that is already playing where
			// it is and only stops the others.
			state.time = state.speed < 0f ? state.length : 0f;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in States) { s.enabled = false; s.time = 0f; }
		}

		public IEnumerator GetEnumerator() { return States.GetEnumerator(); }

		void IEngineMessages.EngineMessage(string message)
		{
			if (message == "OnEnable")
			{
				Scene.frameTicks.Add(Tick);
				if (playAutomatically && clip != null) Play();
			}
			else if (message == "OnDisable")
			{
				Scene.frameTicks.Remove(Tick);
				Stop();
			}
		}

		void Tick()
		{
			if (!this) { Scene.frameTicks.Remove(Tick); return; }
			foreach (AnimationState s in States)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				bool ended = s.speed >= 0f ? s.time >= s.length : s.time <= 0f;
				if (ended && s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever)
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		[SerializeField] Rect m_PixelRect;
		[SerializeField] bool m_HasPixelRect;

		/// <summary>The whole screen unless a rect was set.</summary>
		public Rect pixelRect
		{
			get { return m_HasPixelRect ? m_PixelRect : new Rect(0f, 0f, Screen.width, Screen.height); }
			set { m_PixelRect = value; m_HasPixelRect = true; }
		}

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.isActiveAndEnabled); }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T o = (T)Activator.CreateInstance(typeof(T), true);
			Scene.CallMethod(o, "Awake", null, false);
			Scene.CallMethod(o, "OnEnable", null, false);
			return o;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this("") { }

		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }

		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

		public override string ToString() { return text; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public readonly TextureFormat format;

		/// <summary>
		/// The texture here keeps only its width, height and format, and the mipChain argument is
		/// ignored. Unity's Texture2D also allocates pixel data for the texture.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}
	}
}

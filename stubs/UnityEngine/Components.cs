// Stands in for the Unity engine's components and assets that the scripts use: sound, legacy
// Animation and Animator, camera, renderer and material, navigation agent, terrain, particles,
// resources. Plain, but each does what the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's components with little behaviour: sound writes lines to the engine
	/// log, animation only counts game time since Play, the navigation agent steps straight at its
	/// target when the frame calls Move, and Camera.main and Terrain.activeTerrain search the
	/// object list on each read.
	/// </summary>
	public class AudioClip : Object
	{
		float seconds;
		// Host: a clip of that name and length.
		public AudioClip(string name, float length) { this.name = name; seconds = length; }
		public float length { get { return seconds; } }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		// Host: plays its clip whenever it is enabled on an active object.
		public bool playOnAwake { get; set; }

		void Sound(AudioClip c)
		{
			if (c != null && enabled && gameObject.activeInHierarchy && !AudioListener.pause)
				Engine.Log("sound", c.name + " (" + name + ")");
		}
		internal override void EngineEnable() { if (playOnAwake) Play(); }
		/// <summary>
		/// Nothing is heard and Stop does nothing: playing only logs the clip, unlike Unity, which
		/// plays and stops audio.
		/// </summary>
		public void Play() { Sound(clip); }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Sound(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Sound(clip); }
	}

	public enum WrapMode { Loop = 2, Default = 0, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		float seconds;
		// Host: a clip of that name and length.
		public AnimationClip(string name, float length) { this.name = name; seconds = length; }
		public float length { get { return seconds; } }
		public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationState
	{
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour
	{
		List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] string current;
		[NonSerialized] float startedAt;

		// Host: adds a clip under a name.
		public void AddClip(AnimationClip clip, string newName) { clips.Add(clip); clip.name = newName; }
		AnimationClip Clip(string name) { return clips.FirstOrDefault(c => c != null && c.name == name); }

		public AnimationState this[string name]
		{
			get
			{
				if (Clip(name) == null) return null;
				if (states == null) states = new Dictionary<string, AnimationState>();
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play(string animation, PlayMode mode)
		{
			if (Clip(animation) == null) { Engine.Log("error", "Animation " + animation + " not found on " + name); return false; }
			current = animation;
			startedAt = Time.time;
			return true;
		}
		/// <summary>
		/// The fade length is ignored and the clip starts at once, unlike Unity, which blends over
		/// fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }

		public bool IsPlaying(string name)
		{
			if (current != name || !enabled) return false;
			AnimationClip c = Clip(name);
			AnimationState s = this[name];
			WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : c.wrapMode;
			if (w == WrapMode.Loop || w == WrapMode.ClampForever) return true;
			return Time.time - startedAt < c.length / Math.Max(0.0001f, Math.Abs(s.speed));
		}
	}

	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, int> ints;
		public void SetInteger(string name, int value)
		{
			if (ints == null) ints = new Dictionary<string, int>();
			ints[name] = value;
		}
		// Host: a parameter's value.
		public int GetInteger(string name) { int v; return ints != null && ints.TryGetValue(name, out v) ? v : 0; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects)
					if (g.activeInHierarchy && g.tag == "MainCamera")
					{
						Camera c = g.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material shared;
		/// <summary>
		/// The first read makes a new white Material with no texture, where Unity gives an instance
		/// of the renderer's assigned material.
		/// </summary>
		public Material material { get { return shared ?? (shared = new Material()); } }
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles { get; set; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination { get { return target; } set { target = value; hasTarget = true; } }
		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
		[NonSerialized] Vector3 target;
		[NonSerialized] bool hasTarget, stopped;

		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }

		// Straight toward the destination on the ground plane, facing the way it goes.
		internal void Move(float dt)
		{
			if (!enabled || !hasTarget || stopped) return;
			Vector3 p = transform.position, to = new Vector3(target.x, p.y, target.z);
			if (Vector3.Distance(p, to) <= Math.Max(stoppingDistance, 0.05f)) return;
			Vector3 next = Vector3.MoveTowards(p, to, speed * dt);
			if ((to - p).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(to - p);
			transform.position = next;
		}
	}

	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain
		{
			get
			{
				foreach (GameObject g in Engine.objects)
					if (g.activeInHierarchy && g.GetComponent<Terrain>() != null && g.GetComponent<Terrain>().enabled) return g.GetComponent<Terrain>();
				return null;
			}
		}
		// Flat: the terrain's own height everywhere.
		public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public void Play() { }
		public void Stop() { }
	}

	public sealed class Resources
	{
		// The project's Resources folder, copied beside the program.
		static readonly string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path)
		{
			if (!Directory.Exists(folder)) return null;
			foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
			{
				string rel = Path.GetRelativePath(folder, f).Replace('\\', '/');
				if (rel.Substring(0, rel.Length - Path.GetExtension(rel).Length) == path)
					return new Texture2D { name = Path.GetFileNameWithoutExtension(f) };
			}
			return null;
		}
	}
}

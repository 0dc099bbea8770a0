// The plain stand-in for the Unity engine: placeholder art and sound (textures, materials, clips), Renderer, TextMesh, GUITexture, Camera, AudioSource, Animation.
using System.Collections.Generic;

namespace UnityEngine {
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class Texture : Object {
		public int width, height;
	}
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Material : Object {
		public Texture mainTexture;
	}
	public class AnimationClip : Object {
		public float length;
	}
	public class AudioClip : Object { }

	public static class Resources {
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();
		internal static void Clear() { loaded.Clear(); }
		// Assets are not part of the source: every path gives a blank texture with that name.
		public static Object Load(string path) {
			if (!loaded.TryGetValue(path, out var t)) loaded[path] = t = new Texture2D(1, 1) { name = path };
			return t;
		}
		/// <summary>
		/// Only Object, Texture and Texture2D survive the cast here, so loading an AudioClip or a
		/// Material always gives null, unlike Unity, which returns such an asset when it exists.
		/// </summary>
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
		internal override void Cloned() { if (!(material is null)) material = new Material { name = material.name, mainTexture = material.mainTexture }; }
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class Camera : Behaviour {
		public float farClipPlane = 1000f;
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float pitch = 1f;
		public List<string> played = new List<string>();

		bool CanPlay { get { return enabled && gameObject.activeInHierarchy; } }
		public void Play() {
			if (!CanPlay || clip == null) return;
			played.Add(clip.name);
		}
		/// <summary>
		/// Does nothing in this stub, while Unity pauses the clip that is playing.
		/// </summary>
		public void Pause() { }
		public void PlayOneShot(AudioClip clip) { if (CanPlay && clip != null) played.Add(clip.name); }
		internal override void EngineStart() { if (playOnAwake) Play(); }
		internal override void Cloned() { played = new List<string>(); }
	}

	public class AnimationState {
		public string name;
		public float length, speed = 1f;
		public int layer;
		public WrapMode wrapMode = WrapMode.Default;
	}

	// Plays one clip at a time.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode = WrapMode.Default;
		public string playing = "";
		double playStart;

		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { name = newName, length = clip.length };
		}
		public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		// Playing the clip that is still playing does not restart it, as in Unity.
		public bool Play(string animation, PlayMode mode) {
			// mode is never read, so StopAll acts as StopSameLayer here, whereas Unity with
			// StopAll stops the clips on every layer.
			if (!states.ContainsKey(animation)) return false;
			if (IsPlaying(animation)) return true;
			playing = animation;
			playStart = Time.time;
			return true;
		}
		public bool IsPlaying(string name) {
			if (name != playing || !states.TryGetValue(name, out var s)) return false;
			var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
			return (Time.time - playStart) * s.speed < s.length;
		}
		internal override void Cloned() {
			var copy = new Dictionary<string, AnimationState>();
			foreach (var p in states) copy[p.Key] = new AnimationState { name = p.Value.name, length = p.Value.length, speed = p.Value.speed, layer = p.Value.layer, wrapMode = p.Value.wrapMode };
			states = copy;
			playing = "";
		}
	}
}

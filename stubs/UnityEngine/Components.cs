// Stand-in for the 3D engine's built-in components and assets (UnityEngine), written from the
// scripts' calls. Nothing is drawn or heard: textures, materials and sounds are named blanks,
// a sound played is printed, and an animation only keeps its clip's time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Texture2D : Object
	{
	}

	public sealed class Material : Object
	{
		public Texture2D mainTexture;
	}

	public sealed class GUISkin : Object
	{
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	public sealed class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>Each renderer keeps its own material, also in a copy of a prefab.</summary>
	public sealed class Renderer : Component
	{
		public Material material;

		internal override Component Copy()
		{
			Renderer copy = (Renderer)MemberwiseClone();
			copy.material = material == null ? null : new Material { name = material.name, mainTexture = material.mainTexture };
			return copy;
		}
	}

	/// <summary>A level box of the given size round the object's position.</summary>
	public sealed class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	/// <summary>An orthographic camera looking straight down from its position.</summary>
	public sealed class Camera : Component
	{
		/// <summary>Half the screen's height in world units.</summary>
		public float orthographicSize = 48f;

		private float PixelsPerUnit => Screen.height / 2f / orthographicSize;

		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, 0f, (position.y - Screen.height / 2f) / PixelsPerUnit), new Vector3(0f, -1f, 0f));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * PixelsPerUnit + Screen.width / 2f, offset.z * PixelsPerUnit + Screen.height / 2f, -offset.y);
		}
	}

	public sealed class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Engine.Print("sound: " + (clip == null ? "(no clip)" : clip.name));
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	public sealed class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode;

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	/// <summary>Plays one clip at a time: it runs for its length over its speed, then stops unless it loops or clamps.</summary>
	public sealed class Animation : Component
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip playing now, or null; what the screen shows of the character.</summary>
		public AnimationState playing { get; private set; }

		public bool isPlaying => playing != null;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

		/// <summary>Adds a blank clip of the given length (the start has no clip assets).</summary>
		public void AddClip(string name, float length) => states[name] = new AnimationState { name = name, length = length };

		public bool Play(string animation)
		{
			playing = this[animation];
			if (playing != null)
				playing.time = 0f;
			return playing != null;
		}

		/// <summary>The scripts only queue with PlayNow, which starts the clip at once.</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			Play(animation);
			return playing;
		}

		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			playing.time += deltaTime * playing.speed;
			if (playing.time >= playing.length && playing.wrapMode != WrapMode.Loop && playing.wrapMode != WrapMode.ClampForever)
				playing = null;
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)MemberwiseClone();
			copy.states = states.ToDictionary(pair => pair.Key, pair => pair.Value.Copy());
			copy.playing = null;
			return copy;
		}
	}
}

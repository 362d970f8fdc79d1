// Stand-in for the 3D engine's object model (UnityEngine): objects, components, scripts and
// coroutines, time, input, resources and saved preferences, written from the scripts' calls.
// It is not the engine: it draws nothing, and Engine.cs drives its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies a prefab's whole hierarchy into the scene, with new script instances.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, or once the delay has passed.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj is GameObject go)
				Engine.destroys.Add((go, Engine.now + t));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Live scene objects only, never prefabs.</summary>
		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(go => go.name == name);

		internal GameObject Copy(string copyName)
		{
			GameObject copy = new GameObject(copyName);
			copy.components.Clear();
			foreach (Component component in components)
			{
				Component made = component.Copy();
				made.gameObject = copy;
				copy.components.Add(made);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(child.name).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public Camera camera => gameObject.camera;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>Calls the named method, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName);
		}

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.Resume(coroutine);
			return coroutine;
		}

		/// <summary>Calls an engine message if the script has it; one that returns IEnumerator runs as a coroutine.</summary>
		internal void Call(string method)
		{
			object result = null;
			Engine.Guard(() => result = GetType().GetMethod(method, Engine.AnyMember, null, Type.EmptyTypes, null)?.Invoke(this, null));
			if (result is IEnumerator routine)
				StartCoroutine(routine);
		}

		/// <summary>A new instance, so that its field initialisers run, with the prefab's public field values.</summary>
		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType());
			foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				field.SetValue(copy, field.GetValue(this));
			return copy;
		}
	}

	public sealed class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Plain parenting: a child's position is its parent's plus its own local one.</summary>
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Detach();
				parentTransform = value;
				if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];

		/// <summary>Takes the object out of its parent's children, or out of the scene's roots.</summary>
		internal void Detach()
		{
			if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
		}

		internal IEnumerable<Transform> Tree() => children.ToList().SelectMany(child => child.Tree()).Prepend(this);

		internal override Component Copy()
		{
			Transform copy = (Transform)MemberwiseClone();
			copy.children = new List<Transform>();
			copy.parentTransform = null;
			return copy;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float deltaTime => Engine.FrameTime;
	}

	public static class Screen
	{
		public static int width => 640;
		public static int height => 960;
	}

	public static class Input
	{
		internal static bool buttonDown;
		internal static Vector3 position;

		public static Vector3 mousePosition => position;

		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		/// <summary>The max is excluded.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Resources
	{
		/// <summary>The program's resource folder; the start points it at the data shipped with the scripts.</summary>
		public static string root = "Resources";

		/// <summary>A text file loads as a TextAsset, a .wav file as an AudioClip; null when absent.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(root, path);
			if (File.Exists(file + ".txt"))
				return new TextAsset(File.ReadAllText(file + ".txt")) { name = Path.GetFileName(path) };
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = Path.GetFileName(path) };
			return null;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>The file that Save writes and the next start reads, one key=value a line.</summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LIS3D", "PlayerPrefs.txt");
		private static Dictionary<string, int> saved;

		private static Dictionary<string, int> Values => saved ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		internal static void Reload() => saved = null;
	}
}

// Stand-in for the 3D engine's player loop; not an engine API. The start and the tests drive it.
// Each frame runs, for every live script, Start once (as a coroutine when it returns IEnumerator),
// then Update, the coroutines that are due, the animations and OnGUI, and last the destroys that
// are due. It carries the start's input (a tap on a scene object, a press of an on-screen button)
// and tells what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>One thing the GUI drew: its kind (label, button, box, texture, window), text and style.</summary>
	public sealed record GUIItem(string kind, string text, string style)
	{
		public override string ToString() => kind == "button" ? "[" + text + "]" : kind + (style == null ? string.Empty : " " + style) + " \"" + text + "\"";
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<(GameObject go, double at)> destroys = new List<(GameObject, double)>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double now;
		private static int frame;
		private static string pressed;

		/// <summary>What the GUI drew in the last frame, in order.</summary>
		public static readonly List<GUIItem> drawn = new List<GUIItem>();

		/// <summary>Empties the scene and sets the clock back to 0; the saved preferences are read again from their file.</summary>
		public static void Reset()
		{
			roots.Clear();
			destroys.Clear();
			coroutines.Clear();
			drawn.Clear();
			now = frame = 0;
			pressed = null;
			Input.buttonDown = false;
			PlayerPrefs.Reload();
			FB.LogOut();
		}

		/// <summary>Takes a built object out of the scene: a prefab, which only Instantiate copies in.</summary>
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			return go;
		}

		internal static IEnumerable<GameObject> Live() => roots.ToList().SelectMany(go => go.transform.Tree()).Select(t => t.gameObject);

		private static List<MonoBehaviour> Scripts() => Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

		public static void Frame()
		{
			// Scripts that a Start instantiates start in the same frame, before any Update.
			List<MonoBehaviour> scripts, fresh;
			while ((fresh = (scripts = Scripts()).Where(s => !s.started).ToList()).Count > 0)
				foreach (MonoBehaviour script in fresh)
				{
					script.started = true;
					script.Call("Start");
				}
			foreach (MonoBehaviour script in scripts)
				script.Call("Update");
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (coroutine.owner.gameObject.destroyed)
					coroutines.Remove(coroutine);
				else if (now + 1e-6 >= coroutine.resumeAt)
				{
					coroutines.Remove(coroutine);
					Resume(coroutine);
				}
			}
			foreach (Animation animation in Live().Select(go => go.animation).Where(a => a != null))
				animation.Advance(FrameTime);
			drawn.Clear();
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				script.Call("OnGUI");
			Input.buttonDown = false;
			foreach (var due in destroys.Where(d => d.at <= now + 1e-6).ToList())
			{
				destroys.Remove(due);
				Remove(due.go);
			}
			now = ++frame * (double)FrameTime;
		}

		/// <summary>Runs frames until that much game time has passed.</summary>
		public static void Run(float seconds)
		{
			double end = now + seconds;
			while (now < end - 1e-6)
				Frame();
		}

		/// <summary>The mouse goes down for one frame at the object's place; tells whether the GUI camera's ray hits it there.</summary>
		public static bool Tap(string name)
		{
			GameObject target = GameObject.Find(name);
			Camera camera = Live().Select(go => go.camera).FirstOrDefault(c => c != null);
			if (target == null || camera == null)
				return false;
			Input.position = camera.WorldToScreenPoint(target.transform.position);
			Input.buttonDown = true;
			bool hit = Physics.Raycast(camera.ScreenPointToRay(Input.position), out RaycastHit hitInfo) && hitInfo.transform == target.transform;
			Frame();
			return hit;
		}

		/// <summary>Presses the button with that text or texture name in the next frame's OnGUI; tells whether one was there.</summary>
		public static bool Press(string text)
		{
			pressed = text;
			Frame();
			bool done = pressed == null;
			pressed = null;
			return done;
		}

		public static string Show()
		{
			StringBuilder screen = new StringBuilder($"time {now:0.00} s\ngui: {string.Join(" ", drawn)}\n");
			foreach (GameObject go in Live())
			{
				screen.Append(go.name + " at " + go.transform.position);
				if (go.GetComponent<TextMesh>() is TextMesh mesh)
					screen.Append($" text \"{mesh.text}\"");
				if (go.renderer?.material is Material material)
					screen.Append(" material " + material.name + (material.mainTexture == null ? string.Empty : " texture " + material.mainTexture.name));
				if (go.collider != null)
					screen.Append(go.collider.enabled ? " tappable" : " not tappable");
				if (go.animation != null)
					screen.Append(go.animation.playing == null ? " still" : $" signs {go.animation.playing.name} at speed {go.animation.playing.speed}");
				screen.AppendLine();
			}
			return screen.ToString();
		}

		internal static void Draw(string kind, string text, GUIStyle style = null) => drawn.Add(new GUIItem(kind, text, style?.name));

		internal static bool Button(string text, GUIStyle style)
		{
			Draw("button", text, style);
			if (pressed == null || pressed != text)
				return false;
			pressed = null;
			return true;
		}

		internal static void Resume(Coroutine coroutine)
		{
			bool more = false;
			Guard(() => more = coroutine.routine.MoveNext());
			if (!more)
				return;
			coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? now + wait.seconds : now + FrameTime / 2;
			coroutines.Add(coroutine);
		}

		/// <summary>As in the engine, a script's exception is printed and the frame goes on.</summary>
		internal static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Print("script error: " + (e is TargetInvocationException { InnerException: not null } t ? t.InnerException : e));
			}
		}

		internal static void Print(string line) => Console.WriteLine(line);

		private static void Remove(GameObject go)
		{
			if (go.destroyed)
				return;
			go.transform.Detach();
			foreach (Transform part in go.transform.Tree())
				part.gameObject.destroyed = true;
		}
	}
}

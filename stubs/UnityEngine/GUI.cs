// Stand-in for the 3D engine's immediate-mode GUI (UnityEngine.GUI, GUILayout), written from the
// scripts' calls: nothing is laid out or drawn. Each call is recorded as what the screen shows,
// and a button answers true when the start pressed it by its text or by its texture's name.
namespace UnityEngine
{
	public sealed class GUIStyle
	{
		public string name;

		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture2D image) => Engine.Draw("texture", image?.name);

		public static void Box(Rect position, string text) => Engine.Draw("box", text);

		public static void Label(Rect position, string text) => Engine.Draw("label", text);

		public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw("label", text, style);

		public static bool Button(Rect position, string text, GUIStyle style) => Engine.Button(text, style);

		public static bool Button(Rect position, Texture2D image, GUIStyle style) => Engine.Button(image?.name, style);

		/// <summary>Shows the window's title and calls its function at once, so that its buttons can be pressed.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Engine.Draw("window", text);
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static bool Button(string text, GUIStyle style) => Engine.Button(text, style);

		public static void Box(string text, GUIStyle style) => Engine.Draw("box", text, style);

		public static void Label(string text, GUIStyle style) => Engine.Draw("label", text, style);
	}
}

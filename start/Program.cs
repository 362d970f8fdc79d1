// The start: it does the engine's part that scene files would do. It builds the scene whose
// objects the scripts find by name and the prefabs that they instantiate, with blank placeholders,
// named after the fields they fill, for the missing art; then it runs the frames on the commands
// read from standard input: tap NAME, press TEXT, wait SECONDS, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	private static Dictionary<string, Object> art;

	public static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>Builds the scene and runs its first frame.</summary>
	public static void Build()
	{
		Resources.root = Path.Combine(AppContext.BaseDirectory, "Resources");
		art = new Dictionary<string, Object>();
		Place("Camera_GUI", new Vector3(0f, 100f, 0f)).AddComponent<Camera>();

		GameObject home = Engine.Prefab(new GameObject("Home"));
		Script<Script_3DLIS_Home>(home);
		home.AddComponent<AudioSource>();
		Place("Text_ITA", new Vector3(0f, 0f, 10f), home.transform).AddComponent<TextMesh>().text = "Impara l'alfabeto della Lingua dei Segni: scegli Alfabeto, Parole o Gioco.";
		Place("Text_ENG", new Vector3(0f, 0f, 10f), home.transform).AddComponent<TextMesh>().text = "Learn the Sign Language Alphabet: choose Alphabet, Words or Game.";
		Button("Button_ITA", new Vector3(-8f, 0f, -10f), home.transform);
		Button("Button_ENG", new Vector3(8f, 0f, -10f), home.transform);

		GameObject star = Engine.Prefab(new GameObject("StarEffect"));
		Script<Script_AnimatedStar>(star);
		Place("BigStar", Vector3.zero, star.transform).AddComponent<Renderer>().material = new Material { name = "BigStar" };

		GameObject game = Character<Script_3DLIS_Game>("Game");
		game.GetComponent<Script_3DLIS_Game>().particlePrefab = star;

		GameObject top = Place("TopMenu", Vector3.zero);
		Script_TopMenu menu = Script<Script_TopMenu>(top);
		Script<FBPost>(top);
		top.AddComponent<AudioSource>();
		menu.BasePrefab = Engine.Prefab(new GameObject("Base"));
		menu.HomePrefab = home;
		menu.AlphabetPrefab = Character<Script_3DLIS_Alphabet>("Alphabet");
		menu.WordsPrefab = Character<Script_3DLIS_Words>("Words");
		menu.GamePrefab = game;
		menu.titleHomePrefab = Title("Home", "Home");
		menu.titleAlphabetPrefab = Title("Alfabeto", "Alphabet");
		menu.titleWordsPrefab = Title("Parole", "Words");
		menu.titleGamePrefab = Title("Gioco", "Game");
		string[] tabs = { "Button_Home", "Button_Alphabet", "Button_Words", "Button_Game", "Button_Score" };
		for (int i = 0; i < tabs.Length; i++)
			Button(tabs[i], new Vector3(-26f + 12f * i, 0f, 42f));
		Place("Score", new Vector3(28f, 1f, 40f)).AddComponent<TextMesh>().text = "0";
		Place("Star", new Vector3(22f, 1f, 44f)).AddComponent<Renderer>().material = new Material { name = "Star" };
		Place("miniLang", new Vector3(28f, 1f, -44f)).AddComponent<Renderer>().material = (Material)Art(typeof(Material), "matITA");
		Engine.Frame();
	}

	/// <summary>Runs one command; a tap or press that finds nothing to act on says so.</summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "tap":
				if (!Engine.Tap(argument))
					Console.WriteLine(argument + " cannot be tapped now");
				break;
			case "press":
				if (!Engine.Press(argument))
					Console.WriteLine("no button " + argument + " on screen");
				break;
			case "wait":
				Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write(Engine.Show());
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: tap NAME, press TEXT, wait SECONDS, show");
				break;
		}
	}

	private static GameObject Place(string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	private static void Button(string name, Vector3 position, Transform parent = null)
	{
		GameObject button = Place(name, position, parent);
		button.AddComponent<Renderer>().material = new Material { name = name };
		button.AddComponent<Collider>().size = new Vector3(10f, 1f, 8f);
	}

	/// <summary>Adds the script, and a named blank for each art field (texture, sound, material, skin) it leaves empty.</summary>
	private static T Script<T>(GameObject go) where T : MonoBehaviour, new()
	{
		T script = go.AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => !f.IsStatic && f.FieldType != typeof(GameObject) && typeof(Object).IsAssignableFrom(f.FieldType)))
			field.SetValue(script, Art(field.FieldType, field.Name));
		return script;
	}

	private static Object Art(Type type, string name)
	{
		if (!art.TryGetValue(name, out Object blank))
		{
			art[name] = blank = (Object)Activator.CreateInstance(type);
			blank.name = name;
		}
		return blank;
	}

	/// <summary>A screen prefab with its script, a sound source and a character whose clips are idle and A to Z.</summary>
	private static GameObject Character<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject screen = Engine.Prefab(new GameObject(name));
		Script<T>(screen);
		screen.AddComponent<AudioSource>();
		Animation animation = screen.AddComponent<Animation>();
		foreach (string clip in Enumerable.Range('A', 26).Select(c => ((char)c).ToString()).Prepend("idle"))
			animation.AddClip(clip, 1f);
		return screen;
	}

	private static GameObject Title(string textITA, string textENG)
	{
		GameObject title = Engine.Prefab(new GameObject("Title_" + textENG));
		Script_Titles script = Script<Script_Titles>(title);
		script.TextITA = textITA;
		script.TextENG = textENG;
		Place("Text", Vector3.zero, title.transform).AddComponent<TextMesh>();
		return title;
	}
}

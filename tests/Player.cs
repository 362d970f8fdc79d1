using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program as the start does, with the engine's state and the scripts' static
/// fields reset and a saved-preferences file of its own, then plays it with the start's commands.
/// </summary>
public abstract class Player : IDisposable
{
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;

	protected Player()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "lis3d-test-" + Guid.NewGuid() + ".txt");
		Console.SetOut(output);
		Restart();
	}

	protected string Output => output.ToString();

	/// <summary>A new launch: only what was saved stays.</summary>
	protected void Restart()
	{
		Engine.Reset();
		Script_TopMenu.playerScore = 0;
		Script_3DLIS_Home.currentLang = "ITA";
		Program.Build();
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
		Assert.DoesNotContain("script error", Output);
	}

	protected void Type(string word) => Do(word.Select(letter => "press " + letter).ToArray());

	protected static void Save(int score)
	{
		PlayerPrefs.SetInt("playerScore", score);
		PlayerPrefs.Save();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Texture(string name) => Find(name).renderer.material.mainTexture?.name;

	protected static string Title(string name) => Find(name).transform.GetChild(0).GetComponent<TextMesh>().text;

	protected static List<GUIItem> Labels(params string[] styles) => Engine.drawn.Where(item => item.kind == "label" && styles.Contains(item.style)).ToList();

	/// <summary>The word's letter places with nothing typed yet (the highlighted one is being signed).</summary>
	protected static List<GUIItem> Places() => Labels("singleChar", "evidChar");

	/// <summary>As a player learns the quiz word: its places from the dashes, each letter from the sign shown at the highlighted place.</summary>
	protected string LearnWord()
	{
		char[] word = null;
		for (int frame = 0; frame < 3000 && (word == null || word.Contains('\0')); frame++)
		{
			Do("wait 0.03");
			int at = Places().FindIndex(place => place.style == "evidChar");
			AnimationState sign = Find("Game(Clone)").animation.playing;
			if (at < 0 || sign == null || sign.name == "idle")
				continue;
			word ??= new char[Places().Count];
			word[at] = sign.name[0];
		}
		return new string(word);
	}

	/// <summary>On the Game screen: learns the word, types it and checks it.</summary>
	protected void Win()
	{
		Type(LearnWord());
		Do("press Verifica", "wait 0.1");
		Assert.Contains(new GUIItem("window", "Risposta esatta!", null), Engine.drawn);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}
}

/*
 * Checks the three learning screens after the home has settled. Alphabet signs a pressed key with
 * a sound, an animation and a big letter, then falls idle. Words signs a typed word letter by
 * letter, limits and deletes input, and ignores an empty Enter. Game signs a hidden word that
 * LearnWord reads back, rejects a wrong guess, accepts the right one, caps typing at the word
 * length and makes a new word on request.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Player
{
	[Fact]
	public void AlphabetSignsTheKeyThenFallsIdleAfterThreeSeconds()
	{
		Do("wait 3", "tap Button_Alphabet", "wait 2", "press A");
		Assert.EndsWith("sound: clickSound\nsound: ITA_A\n", Output);
		AnimationState sign = Find("Alphabet(Clone)").animation.playing;
		Assert.Equal(("A", 0.2f), (sign.name, sign.speed));
		Assert.Equal("A", Assert.Single(Labels("bigChar")).text);
		// The sign is still playing at 2.9 seconds and idle by 3.1, when the big letter is
		// removed.
		Do("wait 2.9");
		Assert.Equal("A", Find("Alphabet(Clone)").animation.playing.name);
		Do("wait 0.2");
		Assert.Equal("idle", Find("Alphabet(Clone)").animation.playing.name);
		Assert.Empty(Labels("bigChar"));
	}

	[Fact]
	public void WordsSignsTheTypedWordLetterByLetter()
	{
		Do("wait 3", "tap Button_Words", "wait 2");
		Type("CIAO");
		Do("press Invio");
		// Each letter holds about four seconds: a wait of 0.1 plus 3.9 per step, so every check
		// falls just after a letter starts.
		for (int at = 0; at < 4; at++)
		{
			Do("wait 0.1");
			string letter = "CIAO"[at].ToString();
			Assert.Equal(at, Labels("singleChar", "evidChar").FindIndex(label => label.style == "evidChar"));
			Assert.Equal(letter, Assert.Single(Labels("bigChar")).text);
			Assert.Equal(letter, Find("Words(Clone)").animation.playing.name);
			Assert.EndsWith("sound: ITA_" + letter + "\n", Output);
			// A second Enter during signing leaves the sequence on time, since the later letters
			// still arrive on schedule.
			if (at == 1)
				Do("press Invio");
			Do("wait 3.9");
		}
		Do("wait 0.1");
		Assert.Equal("idle", Find("Words(Clone)").animation.playing.name);
		Assert.Empty(Labels("evidChar", "bigChar"));
		// Enter signs the word again; after 4.1 seconds and three deletions, no big letter is
		// drawn.
		Do("press Invio", "wait 4.1", "press <", "press <", "press <", "wait 0.1");
		Assert.Empty(Labels("bigChar"));
	}

	[Fact]
	public void WordsKeepsNineteenLettersDeletesAndIgnoresAnEmptyEnter()
	{
		Do("wait 3", "tap Button_ENG", "tap Button_Words", "wait 2", "press Enter", "wait 0.1");
		Assert.Equal("idle", Find("Words(Clone)").animation.playing.name);
		// With an empty word, Enter plays no sound and the model stays idle.
		Assert.DoesNotContain("ENG_", Output);
		// Twenty Q presses keep 19 letters; one deletion leaves 18.
		Type(new string('Q', 20));
		Do("press <", "wait 0.1");
		Assert.Equal(18, Labels("singleChar").Count);
		Do("press delTex", "wait 0.1");
		Assert.Empty(Labels("singleChar"));
		Assert.Contains(new GUIItem("label", "Type a word and press Enter", null), Engine.drawn);
	}

	[Fact]
	public void GameKeepsTheWordAfterAWrongTryAndWinsWithIt()
	{
		Do("wait 3", "tap Button_Game", "wait 1");
		string word = LearnWord();
		// The word's first letter picks the list file, so ITA_ plus that letter; each word in it
		// ends in a CR LF pair.
		string list = File.ReadAllText(Path.Combine(Resources.root, "ITA_Words", "ITA_" + word[0] + ".txt"));
		Assert.Contains(word + "\r\n", list);
		// The last letter is swapped for one that surely differs: Q becomes W, anything else
		// becomes Q.
		Type(word[..^1] + (word[^1] == 'Q' ? 'W' : 'Q'));
		Do("press Verifica");
		Assert.Contains(new GUIItem("window", "Sbagliato...ritenta!", null), Engine.drawn);
		Do("press OK", "wait 0.1");
		// After OK the places go back to dashes and the word is kept, so typing it now wins.
		Assert.All(Places(), place => Assert.Equal("-", place.text));
		Type(word);
		Do("press Verifica");
		Assert.Contains(new GUIItem("window", "Risposta esatta!", null), Engine.drawn);
		Assert.EndsWith("sound: clickSound\nsound: winSound\n", Output);
		Assert.NotNull(Find("StarEffect(Clone)"));
		GameObject game = Find("Game(Clone)");
		Do("press Un'altra parola!", "wait 0.1");
		Assert.NotSame(game, Find("Game(Clone)"));
	}

	[Fact]
	public void GameSignsTheWordAgainCapsTheTypingAndChangesTheWord()
	{
		Do("wait 3", "tap Button_ENG", "tap Button_Game", "wait 1");
		string word = LearnWord();
		Assert.Contains(word + "\r\n", File.ReadAllText(Path.Combine(Resources.root, "ENG_Words", "ENG_" + word[0] + ".txt")));
		// About six seconds later the word is signed again, starting from its first place.
		Do("wait 6");
		Assert.Equal(word[0].ToString(), Find("Game(Clone)").animation.playing.name);
		Assert.Equal(0, Places().FindIndex(place => place.style == "evidChar"));
		// One extra Z is typed, but only word.Length places take it.
		Type(new string('Z', word.Length + 1));
		Do("wait 0.1");
		Assert.Equal(word.Length, Places().Count(place => place.text == "Z"));
		Do("press Check");
		Assert.Contains(new GUIItem("window", "Wrong ... try again!", null), Engine.drawn);
		GameObject game = Find("Game(Clone)");
		// Changing the word replaces the Game object and shows a waiting label.
		Do("press Change Word", "wait 0.1");
		Assert.NotSame(game, Find("Game(Clone)"));
		Assert.Contains(new GUIItem("label", "Generating a new word, please wait...", null), Engine.drawn);
	}
}

/*
 * Checks the menu from a fresh launch: the home screen with the saved score and its star tier, how
 * the language buttons swap the intro text, the flag material and later screen titles, and how a
 * tab first shows a title object for about a second before its screen while refusing taps. Each
 * test drives the program through Do and then inspects scene objects by name.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Player
{
	[Fact]
	public void StartUpShowsHomeAtOnceWithTheSavedScoreAndItsStar()
	{
		Assert.NotNull(Find("Home(Clone)"));
		Assert.Null(Find("Title_Home(Clone)"));
		// The intro text of the language not chosen sits at y 1000, out of view; the chosen one
		// moves to 0.
		Assert.Equal(1000f, Find("Text_ENG").transform.localPosition.y);
		Assert.Equal("0", Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal("icoStar01", Texture("Star"));
		// Base(Clone) starts at y -1000 and is gone after one second.
		Assert.Equal(-1000f, Find("Base(Clone)").transform.position.y);
		Do("wait 1");
		Assert.Null(Find("Base(Clone)"));

		// Restart clears static fields and the engine, so only the preferences file carries 25
		// into the new launch, which lands in the third star tier.
		Save(25);
		Restart();
		Assert.Equal("25", Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal("icoStar03", Texture("Star"));
	}

	[Fact]
	public void TheChosenLanguageSwapsTheIntroTheFlagAndTheNextScreens()
	{
		Do("tap Button_ENG");
		Assert.Equal(0f, Find("Text_ENG").transform.localPosition.y);
		Assert.Equal(1000f, Find("Text_ITA").transform.localPosition.y);
		Assert.Equal("matENG", Find("miniLang").renderer.material.name);
		Do("wait 3", "tap Button_Alphabet", "wait 0.1");
		Assert.Equal("Alphabet", Title("Title_Alphabet(Clone)"));
		Do("wait 2");
		// The Alphabet prompt is drawn only after two more seconds, once the title phase has
		// ended.
		Assert.Contains(new GUIItem("label", "Choose a letter of the Alphabet", null), Engine.drawn);

		// Going home before switching language tests the switch from the home screen.
		Do("tap Button_Home", "wait 2", "tap Button_ITA");
		Assert.Equal(0f, Find("Text_ITA").transform.localPosition.y);
		Assert.Equal(1000f, Find("Text_ENG").transform.localPosition.y);
		Assert.Equal("matITA", Find("miniLang").renderer.material.name);
		Do("tap Button_Words", "wait 0.1");
		Assert.Equal("Parole", Title("Title_Words(Clone)"));
	}

	[Fact]
	public void ATabShowsItsTitleForASecondThenItsScreenAndStaysUntappable()
	{
		Do("wait 3", "tap Button_Words", "wait 0.1");
		Assert.Equal("buttWords02", Texture("Button_Words"));
		Assert.Equal("buttHome01", Texture("Button_Home"));
		Assert.Equal("Parole", Title("Title_Words(Clone)"));
		Assert.Null(Find("Home(Clone)"));
		// During the one-second title phase, taps on other buttons are refused with a console
		// message.
		Do("tap Button_Home", "tap Button_Game");
		Assert.Contains("Button_Home cannot be tapped now", Output);
		Assert.Contains("Button_Game cannot be tapped now", Output);
		Do("wait 1");
		Assert.NotNull(Find("Words(Clone)"));
		// Tapping the tab of the screen already shown is refused as well.
		Do("tap Button_Words", "wait 0.1");
		Assert.Contains("Button_Words cannot be tapped now", Output);

		// After 1.1 seconds home is still below y 0; after 2.1 seconds it rests at 0.75, so the
		// return slides home into place over the second second.
		Do("tap Button_Home", "wait 1.1");
		Assert.True(Find("Home(Clone)").transform.position.y < 0f);
		Do("wait 1");
		Assert.Equal(0.75f, Find("Home(Clone)").transform.position.y);
		Assert.Null(Find("Words(Clone)"));
	}
}

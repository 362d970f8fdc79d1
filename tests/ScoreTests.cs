/*
 * Checks scoring and sharing. A win on the Game screen shows a star tier, and once the star effect
 * ends the menu score rises by one and survives a Restart. The tier grows at 10, 20 and 50.
 * Tapping Button_Score logs in once and prints a post whose texts, link language and picture
 * follow the score band and the chosen language.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : Player
{
	[Fact]
	public void AWinsStarFliesToTheMenuAndAddsASavedPoint()
	{
		Do("wait 3", "tap Button_Game", "wait 1");
		Win();
		Assert.Equal("icoStar01", Texture("BigStar"));
		// Right after the win the score is unchanged; the point is added within the next 3
		// seconds, by which time the effect is gone.
		Assert.Equal("0", Find("Score").GetComponent<TextMesh>().text);
		Do("wait 3");
		Assert.Null(Find("StarEffect(Clone)"));
		Assert.Equal("1", Find("Score").GetComponent<TextMesh>().text);
		Restart();
		Assert.Equal("1", Find("Score").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheStarTierRisesAtTenTwentyAndFifty()
	{
		// Each saved value is one below a bound, so the win itself crosses it: 9 plus 1 gives 10
		// and the second tier.
		foreach (var (saved, star) in new[] { (9, "icoStar02"), (19, "icoStar03"), (49, "icoStar04") })
		{
			Save(saved);
			Restart();
			Do("wait 3", "tap Button_Game", "wait 1");
			Win();
			Assert.Equal(star, Texture("BigStar"));
			Do("wait 3");
			Assert.Equal((saved + 1).ToString(), Find("Score").GetComponent<TextMesh>().text);
			Assert.Equal(star, Texture("Star"));
		}
	}

	[Fact]
	public void ShareLogsInAndPostsTheScoreInTheChosenLanguage()
	{
		// The post is read from the console output that Player captures.
		Do("tap Button_Score");
		Assert.Contains("log: Login was successful!", Output);
		Assert.Contains("link: http://www.studio-site.example/index.php?option=com_content&lang=it&view=article&id=46\n", Output);
		Assert.Contains("name: Alfabeto LIS 3D - Il mio punteggio è 0\n", Output);
		Assert.Contains("caption: Disponibile su App Store e Google Play\n", Output);
		Assert.Contains("text: La LIS (Lingua dei Segni Italiana)", Output);
		Assert.Contains("picture: http://www.studio-site.example/_apps/LIS3D/FBShare_01.jpg\n", Output);
	}

	[Fact]
	public void ALoggedInShareFollowsTheScoreBandAndTheLanguage()
	{
		Do("tap Button_Score", "tap Button_ENG");
		// Scores are saved without a restart, yet each post shows the new value.
		foreach (var (score, picture) in new[] { (10, "FBShare_02"), (20, "FBShare_03"), (50, "FBShare_04") })
		{
			Save(score);
			// Output keeps all earlier text, so only what this tap wrote is checked.
			int before = Output.Length;
			Do("tap Button_Score");
			string post = Output.Substring(before);
			Assert.StartsWith("log: Already logged in!\n", post);
			Assert.Contains("lang=en", post);
			Assert.Contains("name: 3D SLA Alphabet - My score is " + score + "\n", post);
			Assert.Contains("caption: Available on the App Store and Google Play\n", post);
			Assert.Contains("text: The SLA (Sign Language Alphabet)", post);
			Assert.Contains(picture + ".jpg\n", post);
		}
	}
}

/*
 * Word-guessing game: the model spells a hidden word letter by letter in sign animation while the
 * player types the word on an on-screen keyboard and checks it. Start slides the object in, then
 * starts newWord, which picks a word after two seconds. Update restarts the spelling coroutine
 * whenever no animation is playing, and that coroutine moves currentChar, which OnGUI uses to
 * highlight the matching slot. myWindow moves between None, Win and Loose, and it chooses which
 * result window OnGUI draws. Both windows hand off to Script_TopMenu to start a new game.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Script_3DLIS_Game : MonoBehaviour
{
	public GUISkin customSkin;

	private float Hratio;

	private float Vratio;

	private string myText = string.Empty;

	/// <summary>
	/// Index of the letter being signed; AnimateLIS sets it, and OnGUI highlights that slot.
	/// </summary>
	private int currentChar;

	/// <summary>
	/// Empty until newWord finishes. While it is empty, typing is blocked because its length is 0,
	/// and checking does nothing.
	/// </summary>
	private string theWord = string.Empty;

	private string myXMLString;

	public AudioClip clickSound;

	public AudioClip winSound;

	public Texture2D delTex;

	public Texture2D KeyboardBase;

	private string[] lettersArray = new string[26]
	{
		"A", "B", "C", "D", "E", "F", "G", "H", "I", "J",
		"K", "L", "M", "N", "O", "P", "Q", "R", "S", "T",
		"U", "V", "W", "X", "Y", "Z"
	};

	/// <summary>
	/// One of None, Win or Loose; only None allows the Check button to act.
	/// </summary>
	private string myWindow = "None";

	public GameObject particlePrefab;

	private string myLang = Script_3DLIS_Home.currentLang;

	private bool isTimeToAnimate = true;

	private int initialGUIOffset = 1000;

	public virtual IEnumerator Start()
	{
		transform.localPosition = new Vector3(transform.localPosition.x, -15f, transform.localPosition.z);
		yield return new WaitForSeconds(1f);
		isTimeToAnimate = false;
		initialGUIOffset = 0;
		transform.localPosition = new Vector3(transform.localPosition.x, 0.75f, transform.localPosition.z);
		StartCoroutine(newWord());
	}

	public virtual void Update()
	{
		if (isTimeToAnimate)
		{
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, 0.75f, Time.deltaTime * 10f), transform.position.z);
			initialGUIOffset = (int)Mathf.Lerp(initialGUIOffset, 0f, Time.deltaTime * 10f);
		}
		// Each time playback stops, a fresh spelling pass starts. While the word is still empty,
		// the pass only plays idle.
		if (!animation.isPlaying)
		{
			StartCoroutine(AnimateLIS());
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		Hratio = Screen.width / 640f;
		Vratio = Screen.height / 960f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, initialGUIOffset, 0f), Quaternion.identity, new Vector3(Hratio, Vratio, 1f));
		GUI.DrawTexture(new Rect(0f, 580f, 640f, 290f), KeyboardBase);
		GUILayout.BeginArea(new Rect(0f, 630f, 640f, 240f));
		GUILayout.BeginHorizontal();
		string[] topRow = new string[10] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P" };
		for (int i = 0; i < topRow.Length; i++)
		{
			// The typed length is capped at the word's length, so extra presses are ignored.
			if (GUILayout.Button(topRow[i], "kb_standard") && myText.Length < theWord.Length)
			{
				myText += topRow[i];
				audio.PlayOneShot(clickSound);
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		string[] middleRow = new string[9] { "A", "S", "D", "F", "G", "H", "J", "K", "L" };
		for (int i = 0; i < middleRow.Length; i++)
		{
			if (GUILayout.Button(middleRow[i], "kb_standard") && myText.Length < theWord.Length)
			{
				myText += middleRow[i];
				audio.PlayOneShot(clickSound);
			}
		}
		if (GUILayout.Button("<", "kb_special") && myText.Length > 0)
		{
			myText = myText.Substring(0, myText.Length - 1);
			audio.PlayOneShot(clickSound);
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		string[] bottomRow = new string[7] { "Z", "X", "C", "V", "B", "N", "M" };
		for (int i = 0; i < bottomRow.Length; i++)
		{
			if (GUILayout.Button(bottomRow[i], "kb_standard") && myText.Length < theWord.Length)
			{
				myText += bottomRow[i];
				audio.PlayOneShot(clickSound);
			}
		}
		string text = string.Empty;
		if (myLang == "ITA")
		{
			text = "Verifica";
		}
		if (myLang == "ENG")
		{
			text = "Check";
		}
		if (GUILayout.Button(text, "kb_special") && myWindow == "None")
		{
			audio.PlayOneShot(clickSound);
			if (myText == theWord && theWord != string.Empty)
			{
				myWindow = "Win";
				audio.PlayOneShot(winSound);
				Instantiate(particlePrefab, Vector3.zero, Quaternion.identity);
			}
			// Both branches need a loaded word, so pressing Check before newWord ends leaves the
			// window at None.
			if (myText != theWord && theWord != string.Empty)
			{
				myWindow = "Loose";
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		if (theWord == string.Empty)
		{
			if (myLang == "ITA")
			{
				GUI.Label(new Rect(0f, 580f, 640f, 50f), "Genero una nuova parola, attendi...");
			}
			if (myLang == "ENG")
			{
				GUI.Label(new Rect(0f, 580f, 640f, 50f), "Generating a new word, please wait...");
			}
		}
		// The slot strip is 30 units per letter and centered. For 5 letters, width = 150 and x =
		// (640 - 150) / 2 = 245, using integer division.
		GUILayout.BeginArea(new Rect((640 - theWord.Length * 30) / 2, 580f, theWord.Length * 30, 48f));
		GUILayout.BeginHorizontal();
		for (int i = 0; i < theWord.Length; i++)
		{
			if (i < myText.Length)
			{
				GUILayout.Label(" ", "singleChar");
			}
			if (i >= myText.Length && i == currentChar)
			{
				GUILayout.Label("-", "evidChar");
			}
			if (i >= myText.Length && i != currentChar)
			{
				GUILayout.Label("-", "singleChar");
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		// Drawn over the same area as the placeholders above, so typed letters sit on top of their
		// slots.
		GUILayout.BeginArea(new Rect((640 - theWord.Length * 30) / 2, 580f, theWord.Length * 30, 48f));
		GUILayout.BeginHorizontal();
		for (int j = 0; j < myText.Length; j++)
		{
			if (j == currentChar)
			{
				GUILayout.Label(string.Empty + myText[j], "evidChar");
			}
			if (j != currentChar)
			{
				GUILayout.Label(string.Empty + myText[j], "singleChar");
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		if (theWord != string.Empty && GUI.Button(new Rect(598f, 589f, 32f, 32f), delTex, "toggle"))
		{
			audio.PlayOneShot(clickSound);
			myText = string.Empty;
		}
		GUI.Box(new Rect(0f, 870f, 640f, 90f), string.Empty);
		if (myWindow == "Win")
		{
			// Requested on every OnGUI call while the Win window stays open.
			animation.CrossFadeQueued("idle", 0.2f, QueueMode.PlayNow);
			if (myLang == "ITA")
			{
				GUI.Window(0, new Rect(140f, 280f, 360f, 140f), WindowWin, "Risposta esatta!");
			}
			if (myLang == "ENG")
			{
				GUI.Window(0, new Rect(140f, 280f, 360f, 140f), WindowWin, "Correct answer!");
			}
		}
		if (myWindow == "Loose")
		{
			if (myLang == "ITA")
			{
				GUI.Window(0, new Rect(140f, 280f, 360f, 140f), WindowLoose, "Sbagliato...ritenta!");
			}
			if (myLang == "ENG")
			{
				GUI.Window(0, new Rect(140f, 280f, 360f, 140f), WindowLoose, "Wrong ... try again!");
			}
		}
	}

	public virtual IEnumerator AnimateLIS()
	{
		animation.Play("idle");
		// The loop variable is the currentChar field itself, so the highlight follows the letter
		// now being signed.
		for (currentChar = 0; currentChar < theWord.Length; currentChar++)
		{
			animation[string.Empty + theWord[currentChar]].wrapMode = WrapMode.ClampForever;
			AnimationState currentAnim = animation.CrossFadeQueued(string.Empty + theWord[currentChar], 0.4f, QueueMode.PlayNow);
			currentAnim.speed = 0.2f;
			// At speed 0.2, a clip plays for five times its length. The wait ends 0.4 s early so
			// that the next crossfade overlaps it; a 1 s clip waits 4.6 s.
			yield return new WaitForSeconds(animation[string.Empty + theWord[currentChar]].length * 5f - 0.4f);
		}
		animation.CrossFadeQueued("idle", 0.2f, QueueMode.PlayNow);
	}

	public virtual IEnumerator newWord()
	{
		yield return new WaitForSeconds(2f);
		// Loads a word list named by language and letter, for example ENG_Words/ENG_K, then splits
		// it on newline.
		TextAsset myTXTFile = Resources.Load(myLang + "_Words/" + myLang + "_" + lettersArray[UnityEngine.Random.Range(0, 25) + 1]) as TextAsset;
		string[] words = myTXTFile.text.Split('\n');
		theWord = words[UnityEngine.Random.Range(0, words.Length - 1)];
		// Drops the final character of the chosen line before it is compared with typed text.
		theWord = theWord.Substring(0, theWord.Length - 1);
	}

	public virtual void WindowWin(int windowID)
	{
		if (myLang == "ITA" && GUI.Button(new Rect(20f, 45f, 320f, 64f), "Un'altra parola!", "kb_special"))
		{
			audio.PlayOneShot(clickSound);
			StartCoroutine(GameObject.Find("TopMenu").GetComponent<Script_TopMenu>().setAppMode("NewGame"));
		}
		if (myLang == "ENG" && GUI.Button(new Rect(20f, 45f, 320f, 64f), "Another Word!", "kb_special"))
		{
			audio.PlayOneShot(clickSound);
			StartCoroutine(GameObject.Find("TopMenu").GetComponent<Script_TopMenu>().setAppMode("NewGame"));
		}
	}

	public virtual void WindowLoose(int windowID)
	{
		// Clears the typed text and reopens Check for another try on the same word.
		if (GUI.Button(new Rect(20f, 45f, 90f, 64f), "OK", "kb_special"))
		{
			audio.PlayOneShot(clickSound);
			myText = string.Empty;
			myWindow = "None";
		}
		if (myLang == "ITA" && GUI.Button(new Rect(120f, 45f, 220f, 64f), "Cambia parola", "kb_special"))
		{
			audio.PlayOneShot(clickSound);
			StartCoroutine(GameObject.Find("TopMenu").GetComponent<Script_TopMenu>().setAppMode("NewGame"));
		}
		if (myLang == "ENG" && GUI.Button(new Rect(120f, 45f, 220f, 64f), "Change Word", "kb_special"))
		{
			audio.PlayOneShot(clickSound);
			StartCoroutine(GameObject.Find("TopMenu").GetComponent<Script_TopMenu>().setAppMode("NewGame"));
		}
	}

	public virtual void Main()
	{
	}
}

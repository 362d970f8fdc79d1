/*
 * Shows a scaled on-screen QWERTY keyboard. Pressing a letter plays a click, a language-specific
 * audio clip and the model's animation named after that letter, and shows the letter in large
 * type. Start hides the object below view, then after one second puts it in place and loops idle.
 * OnGUI returns to idle and clears the letter three seconds after the last press.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Script_3DLIS_Alphabet : MonoBehaviour
{
	public GUISkin customSkin;

	private float Hratio;

	private float Vratio;

	private string myChar = string.Empty;

	public AudioClip clickSound;

	public Texture2D KeyboardBase;

	/// <summary>
	/// Time of the last letter press (or of setup), used by OnGUI's three-second return to idle.
	/// </summary>
	private float wait4Anim;

	/// <summary>
	/// Read once, when the component is created, so a later change to the language is not seen by
	/// this instance.
	/// </summary>
	private string myLang = Script_3DLIS_Home.currentLang;

	private bool isTimeToAnimate = true;

	/// <summary>
	/// Vertical GUI shift in reference pixels; 1000 pushes the keyboard off the bottom of a
	/// 960-high layout until Start resets it.
	/// </summary>
	private int initialGUIOffset = 1000;

	public virtual IEnumerator Start()
	{
		transform.localPosition = new Vector3(transform.localPosition.x, -15f, transform.localPosition.z);
		yield return new WaitForSeconds(1f);
		isTimeToAnimate = false;
		initialGUIOffset = 0;
		transform.localPosition = new Vector3(transform.localPosition.x, 0.75f, transform.localPosition.z);
		// Loop mode must be set before Play so idle repeats until a letter clip replaces it.
		animation["idle"].wrapMode = WrapMode.Loop;
		animation.Play("idle");
		wait4Anim = Time.time;
	}

	public virtual void Update()
	{
		if (isTimeToAnimate)
		{
			// Eases the object toward y = 0.75 each frame until Start clears the flag after one
			// second; the 1000 offset shrinks toward zero the same way.
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, 0.75f, Time.deltaTime * 10f), transform.position.z);
			initialGUIOffset = (int)Mathf.Lerp(initialGUIOffset, 0f, Time.deltaTime * 10f);
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		// Layout is written for a 640x960 reference screen; on a 1280x1920 screen both ratios are
		// 2, doubling every rect.
		Hratio = Screen.width / 640f;
		Vratio = Screen.height / 960f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, initialGUIOffset, 0f), Quaternion.identity, new Vector3(Hratio, Vratio, 1f));
		GUI.DrawTexture(new Rect(0f, 580f, 640f, 290f), KeyboardBase);
		GUILayout.BeginArea(new Rect(0f, 630f, 640f, 240f));
		GUILayout.BeginHorizontal();
		string[] topRow = new string[10] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P" };
		for (int i = 0; i < topRow.Length; i++)
		{
			if (GUILayout.Button(topRow[i], "kb_standard"))
			{
				myChar = topRow[i];
				AnimateLIS(myChar);
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		string[] middleRow = new string[9] { "A", "S", "D", "F", "G", "H", "J", "K", "L" };
		for (int i = 0; i < middleRow.Length; i++)
		{
			if (GUILayout.Button(middleRow[i], "kb_standard"))
			{
				myChar = middleRow[i];
				AnimateLIS(myChar);
			}
		}
		GUILayout.Box(" ", "kb_special");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		string[] bottomRow = new string[7] { "Z", "X", "C", "V", "B", "N", "M" };
		for (int i = 0; i < bottomRow.Length; i++)
		{
			if (GUILayout.Button(bottomRow[i], "kb_standard"))
			{
				myChar = bottomRow[i];
				AnimateLIS(myChar);
			}
		}
		GUILayout.Box(" ", "kb_special");
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		GUI.Box(new Rect(0f, 580f, 640f, 50f), string.Empty);
		if (myLang == "ITA")
		{
			GUI.Label(new Rect(0f, 580f, 640f, 50f), "Seleziona una lettera dell'Alfabeto");
		}
		if (myLang == "ENG")
		{
			GUI.Label(new Rect(0f, 580f, 640f, 50f), "Choose a letter of the Alphabet");
		}
		if (myChar != string.Empty)
		{
			GUI.Label(new Rect(490f, 430f, 140f, 140f), myChar, "bigChar");
		}
		// Checked on every OnGUI call, so once three seconds pass the idle crossfade is requested
		// again each call until the next press.
		if (Time.time - wait4Anim > 3f)
		{
			animation.CrossFadeQueued("idle", 0.4f, QueueMode.PlayNow);
			myChar = string.Empty;
		}
		GUI.Box(new Rect(0f, 870f, 640f, 90f), string.Empty);
	}

	/// <summary>
	/// Letters must match both the Resources audio name (for example ENG_Audio/ENG_Q) and an
	/// animation state named after the letter.
	/// </summary>
	public virtual void AnimateLIS(string myChar)
	{
		audio.PlayOneShot(clickSound);
		audio.PlayOneShot(Resources.Load(myLang + "_Audio/" + myLang + "_" + myChar) as AudioClip);
		// ClampForever holds the last pose at a speed of 0.2, which stretches each clip to five
		// times its length.
		animation[myChar].wrapMode = WrapMode.ClampForever;
		AnimationState animationState = animation.CrossFadeQueued(myChar, 0.4f, QueueMode.PlayNow);
		animationState.speed = 0.2f;
		wait4Anim = Time.time;
	}

	public virtual void Main()
	{
	}
}

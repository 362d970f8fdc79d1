/*
 * Drives the word screen: an immediate-mode keyboard collects up to 19 letters, and Enter plays
 * each letter in turn as a sound and an animation clip on this object. Start runs a one-second
 * intro in which the object rises and the keyboard slides up, then loops the idle clip. OnGUI
 * reads isPlaying and currentChar, which AnimateLIS sets, to highlight the letter being played.
 * The language is copied from Script_3DLIS_Home.currentLang when the component is created.
 */
using UnityEngine;
using System.Collections;

public class Script_3DLIS_Words : MonoBehaviour {
		
		public GUISkin customSkin;
		
		private float Hratio;
		private float Vratio;
		
		private string myText = string.Empty;
		private int currentChar;
		private bool isPlaying;
		
		public AudioClip clickSound;
		
		public Texture2D delTex;
		public Texture2D KeyboardBase;
		
		/// <summary>
		/// Field initializer: the value is read when the component is created, so later language
		/// switches don't change it.
		/// </summary>
		private string myLang = Script_3DLIS_Home.currentLang;
		
		private bool isTimeToAnimate = true;
		private int initialGUIOffset = 1000;

		// Use this for initialization
		IEnumerator Start () {
				Vector3 myPos = transform.localPosition;
				myPos.y = -15;
				transform.localPosition = myPos;
				
				yield return new WaitForSeconds(1);
				
				isTimeToAnimate = false;
				initialGUIOffset = 0;
				
				Vector3 myPos2 = transform.localPosition;
				myPos2.y = 0.75f;
				transform.localPosition = myPos2;
				
				animation["idle"].wrapMode = WrapMode.Loop;
				animation.Play("idle");
				
				myText = string.Empty;
		}

		// Update is called once per frame
		void Update () {
				if (isTimeToAnimate) {
						Vector3 myPos = transform.position;
						myPos.y = Mathf.Lerp (transform.position.y, 0.75f, Time.deltaTime * 10);
						transform.position = myPos;
						
						// Truncated to int each frame; at a factor of about 0.167 the offset goes
						// 1000, 833, 694 and so on until Start sets it to 0.
						initialGUIOffset = (int) Mathf.Lerp (initialGUIOffset, 0, Time.deltaTime * 10);
				}
		}

		public void OnGUI () {
				
				GUI.skin = customSkin;
				
				// The layout is written for a 640x960 screen; GUI.matrix scales it to the real
				// screen and shifts it down by initialGUIOffset during the intro.
				Hratio = Screen.width/640.0f;
				Vratio = Screen.height/960.0f;
				
				GUI.matrix = Matrix4x4.TRS(new Vector3(0, initialGUIOffset, 0), Quaternion.identity, new Vector3 (Hratio, Vratio, 1));
				
				GUI.DrawTexture(new Rect(0, 580, 640, 290), KeyboardBase);
				
				GUILayout.BeginArea(new Rect(0, 630, 640, 240));
				GUILayout.BeginHorizontal();
				foreach (string alphaChar in new string[] {"Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P"}) {
						if (GUILayout.Button(alphaChar, "kb_standard")) {
								// Letters stop being added at 19 characters, which keeps the
								// centred letter row inside the 610-pixel span used below.
								if (myText.Length < 19) {
										myText += alphaChar;
										audio.PlayOneShot(clickSound);
								}
						}
				}
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				foreach (string alphaChar in new string[] {"A", "S", "D", "F", "G", "H", "J", "K", "L"}) {
						if (GUILayout.Button(alphaChar, "kb_standard")) {
								if (myText.Length < 19) {
										myText += alphaChar;
										audio.PlayOneShot(clickSound);
								}
						}
				}
				if (GUILayout.Button("<", "kb_special")) {
						if (myText.Length > 0) {
								myText = myText.Substring(0, myText.Length-1);
								audio.PlayOneShot(clickSound);
						}
				}
				GUILayout.EndHorizontal();
			
				GUILayout.BeginHorizontal();
				foreach (string alphaChar in new string[] {"Z", "X", "C", "V", "B", "N", "M"}) {
						if (GUILayout.Button(alphaChar, "kb_standard")) {
								if (myText.Length < 19) {
										myText += alphaChar;
										audio.PlayOneShot(clickSound);
								}
						}
				}
				
				if (myLang == "ITA") {
						if (GUILayout.Button("Invio", "kb_special")) {
								// isPlaying stops a second press from starting another playback
								// while one is running.
								if (myText.Length > 0 && !isPlaying) {
										StartCoroutine(AnimateLIS());
								}
						}
				}
				
				if (myLang == "ENG") {
						if (GUILayout.Button("Enter", "kb_special")) {
								if (myText.Length > 0 && !isPlaying) {
										StartCoroutine(AnimateLIS());
								}
						}
				}
				
				GUILayout.EndHorizontal();
				
				GUILayout.EndArea();
				
				if(myText == string.Empty) {
						if (myLang == "ITA")
								GUI.Label(new Rect(0, 580, 640, 50), "Scrivi una parola e premi Invio");
						if (myLang == "ENG")
								GUI.Label(new Rect(0, 580, 640, 50), "Type a word and press Enter");
				}
				
				// Each letter takes 30 pixels and the row is centred by integer division, for
				// example 5 letters give x = (610 - 150) / 2 = 230, and 19 letters give 20.
				GUILayout.BeginArea(new Rect((610-myText.Length*30)/2, 580, myText.Length*30, 48));
				GUILayout.BeginHorizontal();
				for (int n=0; n<myText.Length; n++) {
						if (n==currentChar && isPlaying==true) {
								GUILayout.Label(string.Empty + myText[n], "evidChar");
						} else {
								GUILayout.Label(string.Empty + myText[n], "singleChar");
						}
				}
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
				
				if (isPlaying == true && currentChar<myText.Length) {
					 // Clearing or shortening the word during playback makes this false, so
					 // currentChar is never used to index past the end of the word here.
					 GUI.Label(new Rect(490, 430, 140, 140), string.Empty + myText[currentChar], "bigChar");
				}
				
				// Because of &&, the clear button is only drawn while there is text.
				if (myText!=string.Empty && GUI.Button(new Rect(598, 589, 32, 32), delTex, "toggle")) {
						audio.PlayOneShot(clickSound);
						myText = string.Empty;
				}
				
				GUI.Box(new Rect(0, (960-90), 640, 90), string.Empty);
		}

		IEnumerator AnimateLIS () {
				isPlaying = true;

				
				currentChar = 0;
				// The condition reads myText again on each pass, so clearing or shortening the
				// word during playback ends the loop early.
				while (currentChar<myText.Length) {

						// For language ENG and letter A this loads ENG_Audio/ENG_A from a
						// Resources folder; each letter also needs an animation named by the
						// letter itself.
						AudioClip myAudioFile = Resources.Load(myLang + "_Audio/" + myLang + "_" + myText[currentChar]) as AudioClip;
						audio.PlayOneShot(myAudioFile);

						animation[string.Empty + myText[currentChar]].wrapMode = WrapMode.ClampForever;
						AnimationState currentAnim = animation.CrossFadeQueued(string.Empty + myText[currentChar], 0.4f, QueueMode.PlayNow);
						currentAnim.speed = 0.2f;

						// At speed 0.2 a 1-second clip would run for 5 seconds; the loop waits 4
						// seconds before crossfading to the next letter.
						yield return new WaitForSeconds(currentAnim.length * 4);
						
						currentChar = currentChar+1;
				}
				// Setting isPlaying to false turns off the highlight and lets Enter start a new
				// playback.
				isPlaying = false;
				
				animation.CrossFadeQueued("idle", 0.4f, QueueMode.PlayNow);
		}
}

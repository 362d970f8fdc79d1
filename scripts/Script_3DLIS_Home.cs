/*
 * Runs the home screen: it shows the intro text in the chosen language and switches it when one of
 * the two language buttons is clicked, found by a mouse raycast from the GUI camera. On a later
 * visit it also slides the object up into place. The language lives in the static currentLang,
 * which other scripts copy into their own fields when they are created, so a switch only reaches
 * scripts made afterwards.
 */
using UnityEngine;
using System.Collections;

public class Script_3DLIS_Home : MonoBehaviour {

	/// <summary>
	/// Only "ITA" and "ENG" are acted on; any other value leaves both intro texts where they are.
	/// </summary>
	public static string currentLang = "ITA";

	public AudioClip clickSound;
	
	private Camera GUICamera;
	private RaycastHit hit;
	private Transform[] languageButtons;

	public Material matITA;
	public Material matENG;
	
	private bool isTimeToAnimate;

	// Use this for initialization
	IEnumerator Start () {
		GUICamera = GameObject.Find("Camera_GUI").camera;
		showIntroText();
		
		languageButtons = new Transform[2];
		
		languageButtons[0] = GameObject.Find("Button_ITA").transform;
		languageButtons[1] = GameObject.Find("Button_ENG").transform;
		
		// Time.time counts from the start of the game, so this branch runs only when the scene is
		// entered after the first second, not at first launch.
		if (Time.time > 1)
		{
			isTimeToAnimate = true;
			
			Vector3 myPos = transform.localPosition;
			myPos.y = -15;
			transform.localPosition = myPos;
			
			// For this one second Update lerps the object up from -15; afterwards the position is
			// snapped to 0.75 whatever the lerp reached.
			yield return new WaitForSeconds(1);
			
			isTimeToAnimate = false;
			
			Vector3 myPos2 = transform.localPosition;
			myPos2.y = 0.75f;
			transform.localPosition = myPos2;
		}
	}

	public void showIntroText () {
		if (currentLang == "ITA")
		{
			// svelo il testo italiano
			Vector3 myPos = GameObject.Find("Text_ITA").transform.localPosition;
			myPos.y = 0;
			GameObject.Find("Text_ITA").transform.localPosition = myPos;
			
			// nascondo il testo inglese
			Vector3 myPos2 = GameObject.Find("Text_ENG").transform.localPosition;
			myPos2.y = 1000;
			GameObject.Find("Text_ENG").transform.localPosition = myPos2;
		}

		if (currentLang == "ENG")
		{
			// nascondo il testo italiano
			Vector3 myPos = GameObject.Find("Text_ITA").transform.localPosition;
			myPos.y = 1000;
			GameObject.Find("Text_ITA").transform.localPosition = myPos;
			
			// svelo il testo inglese
			Vector3 myPos2 = GameObject.Find("Text_ENG").transform.localPosition;
			myPos2.y = 0;
			GameObject.Find("Text_ENG").transform.localPosition = myPos2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isTimeToAnimate)
		{
			Vector3 myPos = transform.position;
			// With a factor of deltaTime*10, at 60 frames per second each frame closes about a
			// sixth of the gap to 0.75.
			myPos.y = Mathf.Lerp(transform.position.y, 0.75f, Time.deltaTime * 10);
			transform.position = myPos;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast (GUICamera.ScreenPointToRay(Input.mousePosition), out hit))
			{
				// Compares the hit transform with the cached button transforms, so the buttons
				// need colliders that the GUI camera ray can hit.
				if (languageButtons[0]==hit.transform)
				{
					audio.PlayOneShot(clickSound);
					currentLang = "ITA";
					showIntroText();
					GameObject.Find("miniLang").renderer.material = matITA;
				}
				
				if (languageButtons[1]==hit.transform)
				{
					audio.PlayOneShot(clickSound);
					currentLang = "ENG";
					showIntroText();
					GameObject.Find("miniLang").renderer.material = matENG;
				}
			}
		}
	}
}

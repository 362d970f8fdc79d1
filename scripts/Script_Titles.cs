/*
 * Shows a title in the current language and grows it for one second, then moves and shrinks it
 * toward destPosition for another second before destroying it.
 */
using UnityEngine;
using System.Collections;

public class Script_Titles : MonoBehaviour {
		
		public Vector3 destPosition = new Vector3(36, 90, 50);
		private Vector3 destScale;
		private bool isTimeToAnimate;
		
		public string TextITA;
		public string TextENG;
		
		private string myLang = Script_3DLIS_Home.currentLang;

		// Use this for initialization
		IEnumerator Start () {
				// The text goes to the TextMesh on the first child; myLang holds the language from
				// when the component was created.
				if (myLang == "ITA")
						transform.GetChild(0).GetComponent<TextMesh>().text = TextITA;
				if (myLang == "ENG")
						transform.GetChild(0).GetComponent<TextMesh>().text = TextENG;
		
				destScale = new Vector3(1.5f, 1, 1.5f);
				
				transform.localScale = Vector3.zero;
				
				yield return new WaitForSeconds(1);
				
				isTimeToAnimate = true;
				
				yield return new WaitForSeconds(1);
				
				Destroy(this.gameObject);
				
		}
		
		// Update is called once per frame
		void Update () {
				if (!isTimeToAnimate)
						transform.localScale = Vector3.Slerp(transform.localScale, new Vector3(5, 5, 5), Time.deltaTime * 10);
				
				if (isTimeToAnimate) {
						// destPosition is a public serialized field, so a value set in the
						// inspector replaces the default.
						transform.position = Vector3.Slerp(transform.position, destPosition, Time.deltaTime * 10);
						transform.localScale = Vector3.Slerp(transform.localScale, destScale, Time.deltaTime * 10);
				}
		}
}

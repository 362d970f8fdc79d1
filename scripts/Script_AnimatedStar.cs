/*
 * Plays a star reward: the star is textured by the next score level, grows for two seconds, then
 * flies toward destPosition while shrinking for one second. After that, addScore is called on the
 * Script_TopMenu of the TopMenu object and this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Script_AnimatedStar : MonoBehaviour {
		
		private GameObject bigStar;
		
		private Vector3 destPosition;
		private Vector3 destScale;
		private bool isTimeToAnimate;
		
		public Texture2D icoStar01;
		public Texture2D icoStar02;
		public Texture2D icoStar03;
		public Texture2D icoStar04;
		
		private int nextScore = 1;
		
		// Use this for initialization
		IEnumerator Start () {
				bigStar = GameObject.Find("BigStar");
		
				if (PlayerPrefs.HasKey("playerScore")) {
						// nextScore is the stored score plus one, or stays 1 when no score is
						// stored.
						nextScore = PlayerPrefs.GetInt("playerScore")+1;
				}
				
				// The checks run in order and later ones overwrite earlier ones; a stored 19 gives
				// 20, which passes the tests for over 9 and over 19 and ends on icoStar03.
				if (nextScore < 10) {
						bigStar.renderer.material.mainTexture = icoStar01;
				}
				if (nextScore > 9) {
						bigStar.renderer.material.mainTexture = icoStar02;
				}
				if (nextScore > 19) {
						bigStar.renderer.material.mainTexture = icoStar03;
				}
				if (nextScore > 49) {
						bigStar.renderer.material.mainTexture = icoStar04;
				}
				
				destPosition = new Vector3(-36, 90, 1.5f);
				destScale = new Vector3(1.5f, 1, 1.5f);
				
				bigStar.transform.localScale = Vector3.zero;
				
				yield return new WaitForSeconds(2);
				
				isTimeToAnimate = true;
				
				yield return new WaitForSeconds(1);
				
				GameObject.Find("TopMenu").GetComponent<Script_TopMenu>().addScore();
				// Destroys the object this script is on, which is not necessarily the BigStar
				// object.
				Destroy(this.gameObject);
				
		}
		
		// Update is called once per frame
		void Update () {
				if (!isTimeToAnimate)
						bigStar.transform.localScale = Vector3.Slerp(bigStar.transform.localScale, new Vector3(10, 10, 10), Time.deltaTime * 5);
				
				if (isTimeToAnimate) {
						bigStar.transform.position = Vector3.Slerp(bigStar.transform.position, destPosition, Time.deltaTime * 10);
						bigStar.transform.localScale = Vector3.Slerp(bigStar.transform.localScale, destScale, Time.deltaTime * 10);
				}
		}	
}

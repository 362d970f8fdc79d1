using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Script_TopMenu : MonoBehaviour
{

    [NonSerialized]
    public static int playerScore;
    public AudioClip clickSound;
    private Camera GUICamera;
    private RaycastHit hit;
    public GameObject BasePrefab;
    public GameObject HomePrefab;
    public GameObject AlphabetPrefab;
    public GameObject WordsPrefab;
    public GameObject GamePrefab;
    public GameObject titleHomePrefab;
    public GameObject titleAlphabetPrefab;
    public GameObject titleWordsPrefab;
    public GameObject titleGamePrefab;
    /// <summary>
    /// Content object of the current mode; setAppMode destroys it before spawning the next one, so
    /// only one mode's content exists at a time.
    /// </summary>
    private GameObject spawnedPrefab;
    /// <summary>
    /// The order matters: Update matches index 0 to Home, 1 to Alphabet, 2 to Words, 3 to Game and
    /// 4 to Score.
    /// </summary>
    private Transform[] mainButtons;
    public Texture2D buttHome01;
    public Texture2D buttHome02;
    public Texture2D buttAlphabet01;
    public Texture2D buttAlphabet02;
    public Texture2D buttWords01;
    public Texture2D buttWords02;
    public Texture2D buttGame01;
    public Texture2D buttGame02;
    public Texture2D icoStar01;
    public Texture2D icoStar02;
    public Texture2D icoStar03;
    public Texture2D icoStar04;
    public Script_TopMenu() {}

	// Use this for initialization
	public virtual void  Start () {
        GUICamera = GameObject.Find("Camera_GUI").camera;
        mainButtons = new Transform[5];
        mainButtons[0] = GameObject.Find("Button_Home").transform;
        mainButtons[1] = GameObject.Find("Button_Alphabet").transform;
        mainButtons[2] = GameObject.Find("Button_Words").transform;
        mainButtons[3] = GameObject.Find("Button_Game").transform;
        mainButtons[4] = GameObject.Find("Button_Score").transform;
        // At startup Time.time is still below 3, so the Home branch skips its title and its
        // one-second wait and spawns HomePrefab at once.
        StartCoroutine(setAppMode("Home"));
        // With no saved key the score keeps its current static value and the Score text is left as
        // it is.
        if (PlayerPrefs.HasKey("playerScore"))
        {
            playerScore = PlayerPrefs.GetInt("playerScore");
            GameObject.Find("Score").GetComponent<TextMesh>().text = playerScore.ToString();
        }
        // The checks run in order and later ones overwrite earlier ones. With a score of 25, the
        // second check sets icoStar02, the third replaces it with icoStar03 and the fourth does
        // not match. The tiers are 0–9, 10–19, 20–49 and 50 or more.
        if (playerScore < 10)
        GameObject.Find("Star").renderer.material.mainTexture = icoStar01;
        if (playerScore > 9)
        GameObject.Find("Star").renderer.material.mainTexture = icoStar02;
        if (playerScore > 19)
        GameObject.Find("Star").renderer.material.mainTexture = icoStar03;
        if (playerScore > 49)
        GameObject.Find("Star").renderer.material.mainTexture = icoStar04;
        GameObject go = (GameObject)Instantiate(BasePrefab, new Vector3(0, -1000, 0), Quaternion.identity);
        Destroy(go, 1f);
	}

	// Update is called once per frame
	public virtual void  Update() {
        // This fires only on the frame the left button goes down, and it takes the nearest
        // collider along the ray from the GUI camera. setAppMode turns off the collider of the
        // active mode button, so clicking it again does nothing.
        if ((Input.GetMouseButtonDown(0)) && (Physics.Raycast(GUICamera.ScreenPointToRay(Input.mousePosition), out hit))) {
	        if (mainButtons[0] == hit.transform) {
	            audio.PlayOneShot(clickSound);
	            StartCoroutine(setAppMode("Home"));
	        }
	        if (mainButtons[1] == hit.transform) {
	            audio.PlayOneShot(clickSound);
	            StartCoroutine(setAppMode("Alphabet"));
	        }
	        if (mainButtons[2] == hit.transform) {
	            audio.PlayOneShot(clickSound);
	            StartCoroutine(setAppMode("Words"));
	        }
	        if (mainButtons[3] == hit.transform) {
	            audio.PlayOneShot(clickSound);
	            StartCoroutine(setAppMode("Game"));
	        }
	        // The Score button plays no click sound. SendMessage reaches only components on this
	        // same GameObject, and with the default options Unity reports an error if none of them
	        // has CallFBInit.
	        if (mainButtons[4] == hit.transform) {
	            SendMessage("CallFBInit");
	        }
	    }
	}

	/// <summary>
	/// Adds one point, then refreshes the star with the same tiers as Start, updates the Score text
	/// and stores the new total.
	/// </summary>
	public virtual void  addScore() {
        playerScore++;
        if (playerScore < 10)
            GameObject.Find("Star").renderer.material.mainTexture = icoStar01;
        if (playerScore > 9)
            GameObject.Find("Star").renderer.material.mainTexture = icoStar02;
        if (playerScore > 19)
            GameObject.Find("Star").renderer.material.mainTexture = icoStar03;
        if (playerScore > 49)
            GameObject.Find("Star").renderer.material.mainTexture = icoStar04;
        GameObject.Find("Score").GetComponent<TextMesh>().text = playerScore.ToString();
        PlayerPrefs.SetInt("playerScore", playerScore);
        // Save writes the preferences out straight away, so the score survives a restart.
        PlayerPrefs.Save();
    }

	/// <summary>
	/// The method first resets all four mode buttons to their unselected textures and disables
	/// their colliders, then clears the old content. The matching branch then re-enables the other
	/// three buttons. An unmatched string leaves all four disabled and spawns nothing. The Score
	/// button's collider is never changed here.
	/// </summary>
	public virtual IEnumerator setAppMode(string myButton) {
        GameObject.Find("Button_Home").renderer.material.mainTexture = buttHome01;
        GameObject.Find("Button_Alphabet").renderer.material.mainTexture = buttAlphabet01;
        GameObject.Find("Button_Words").renderer.material.mainTexture = buttWords01;
        GameObject.Find("Button_Game").renderer.material.mainTexture = buttGame01;
        GameObject.Find("Button_Home").collider.enabled = false;
        GameObject.Find("Button_Alphabet").collider.enabled = false;
        GameObject.Find("Button_Words").collider.enabled = false;
        GameObject.Find("Button_Game").collider.enabled = false;
        GameObject.Destroy(spawnedPrefab);
        if (myButton == "Home") {
            GameObject.Find("Button_Home").renderer.material.mainTexture = buttHome02;
            // Home shows its title only after the first three seconds of play, so a later return
            // to Home animates while the first one does not.
            if (Time.time > 3) {
                Instantiate(titleHomePrefab, new Vector3(0, 20, 0), Quaternion.Euler(90, 0, 0));
                // For the whole wait all four mode colliders stay off, so no second mode switch
                // can start from a click until the content is spawned.
                yield return new WaitForSeconds(1f);
            }
            spawnedPrefab = (GameObject)Instantiate(HomePrefab, Vector3.zero, Quaternion.identity);
            GameObject.Find("Button_Alphabet").collider.enabled = true;
            GameObject.Find("Button_Words").collider.enabled = true;
            GameObject.Find("Button_Game").collider.enabled = true;
        }

	    if (myButton == "Alphabet") {
            GameObject.Find("Button_Alphabet").renderer.material.mainTexture = buttAlphabet02;
            Instantiate(titleAlphabetPrefab, new Vector3(0, 20, 0), Quaternion.Euler(90, 0, 0));
            yield return new WaitForSeconds(1f);
            // Alphabet, Words and Game content is placed at a height of 0.75, while Home content
            // sits at the origin.
            spawnedPrefab = (GameObject)Instantiate(AlphabetPrefab, new Vector3(0, 0.75f, 0), Quaternion.identity);
            GameObject.Find("Button_Home").collider.enabled = true;
            GameObject.Find("Button_Words").collider.enabled = true;
            GameObject.Find("Button_Game").collider.enabled = true;
        }

        if (myButton == "Words") {
            GameObject.Find("Button_Words").renderer.material.mainTexture = buttWords02;
            Instantiate(titleWordsPrefab, new Vector3(0, 20, 0), Quaternion.Euler(90, 0, 0));
            yield return new WaitForSeconds(1f);
            spawnedPrefab = (GameObject)Instantiate(WordsPrefab, new Vector3(0, 0.75f, 0), Quaternion.identity);
            GameObject.Find("Button_Home").collider.enabled = true;
            GameObject.Find("Button_Alphabet").collider.enabled = true;
            GameObject.Find("Button_Game").collider.enabled = true;
        }

	    if (myButton == "Game") {
            GameObject.Find("Button_Game").renderer.material.mainTexture = buttGame02;
            Instantiate(titleGamePrefab, new Vector3(0, 20, 0), Quaternion.Euler(90, 0, 0));
            yield return new WaitForSeconds(1f);
            spawnedPrefab = (GameObject)Instantiate(GamePrefab, new Vector3(0, 0.75f, 0), Quaternion.identity);
            GameObject.Find("Button_Home").collider.enabled = true;
            GameObject.Find("Button_Alphabet").collider.enabled = true;
            GameObject.Find("Button_Words").collider.enabled = true;
        }

        // NewGame selects the Game button and spawns GamePrefab like Game does, but without the
        // title and the one-second wait.
        if (myButton == "NewGame") {
            GameObject.Find("Button_Game").renderer.material.mainTexture = buttGame02;
            spawnedPrefab = (GameObject)Instantiate(GamePrefab, new Vector3(0, 0.75f, 0), Quaternion.identity);
            GameObject.Find("Button_Home").collider.enabled = true;
            GameObject.Find("Button_Alphabet").collider.enabled = true;
            GameObject.Find("Button_Words").collider.enabled = true;
        }

	}
}

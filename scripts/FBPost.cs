/*
 * Posts the player's saved score to the Facebook feed, each step started from the previous step's
 * callback: SDK init, then login if needed, then the post. The image follows the score band, and
 * the link, title, caption and text follow the language tag in the miniLang object's material
 * name. Results are only logged.
 */
using UnityEngine;
using System;

public sealed class FBPost : MonoBehaviour
{
	private void CallFBInit()
	{
		// OnInitComplete runs only after the SDK finishes initialising, so login is never tried
		// before then.
		FB.Init(OnInitComplete);
	}
	private void OnInitComplete()
	{
		CallFBLogin();
		Debug.Log("FB.Init() called with " + FB.AppId);
	}	
	
	
	private void CallFBLogin()
	{
			// An already open session skips the login dialog and posts at once.
			if(!FB.IsLoggedIn){
				FB.Login("email,publish_actions", LoginCallback);
			}else{
				Debug.Log("Already logged in!");
				CallFBFeed();
			}
	}
	void LoginCallback(FBResult result)
	{

		// A result with no error but no session is treated as a cancel; only a live session goes
		// on to post.
		if (result.Error != null)
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		else if (!FB.IsLoggedIn)
		{	

			Debug.Log("Login cancelled by Player");
		}
		else
		{
			Debug.Log("Login was successful!");
			CallFBFeed();
		}
	}

	private void CallFBFeed()
	{
		//Setto il mio punteggio:
		int punteggio = PlayerPrefs.GetInt("playerScore");
		
		
		//Setto la coloritura del punteggio nell'immagine
		string imageURL = string.Empty;
		// Later checks overwrite earlier ones, so the highest band passed wins: 25 sets image 02,
		// then 03, and stops there since it is not above 49; 0 or a negative score keeps image 01.
		if(punteggio < 10){
			imageURL = "http://www.studio-site.example/_apps/LIS3D/FBShare_01.jpg";
		}
		if(punteggio > 9){
			imageURL = "http://www.studio-site.example/_apps/LIS3D/FBShare_02.jpg";
		}
		if(punteggio > 19){
			imageURL = "http://www.studio-site.example/_apps/LIS3D/FBShare_03.jpg";
		}
		if(punteggio > 49){
			imageURL = "http://www.studio-site.example/_apps/LIS3D/FBShare_04.jpg";
		}
		
		string myLanguage = string.Empty;
		// If the name holds both tags, ENG wins; if it holds neither, every text below stays
		// empty.
		if(GameObject.Find("miniLang").renderer.material.name.Contains("ITA")){
			myLanguage = "ITA";
		}
		if(GameObject.Find("miniLang").renderer.material.name.Contains("ENG")){
			myLanguage = "ENG";
		}

		string link = string.Empty;
		if(myLanguage == "ITA"){
			link = "http://www.studio-site.example/index.php?option=com_content&lang=it&view=article&id=46";
		}
		
		if(myLanguage == "ENG"){
			link = "http://www.studio-site.example/index.php?option=com_content&lang=en&view=article&id=46";
		}
		
		string linkName = string.Empty;
		if(myLanguage == "ITA"){
			linkName = "Alfabeto LIS 3D - Il mio punteggio è " + punteggio;
		}
		
		if(myLanguage == "ENG"){
			linkName = "3D SLA Alphabet - My score is " + punteggio;
		}
		
		string linkCaption = string.Empty;
		if(myLanguage == "ITA"){
			linkCaption = "Disponibile su App Store e Google Play";
		}
		
		if(myLanguage == "ENG"){
			linkCaption = "Available on the App Store and Google Play";
		}
		
		string FBText = string.Empty;
		if(myLanguage == "ITA"){
			FBText = "La LIS (Lingua dei Segni Italiana) è una lingua visiva che utilizza un insieme di gesti codificati, chiamati segni, per rappresentare parole e lettere. Grazie a questa App potrai avvicinarti alla LIS imparandone l'alfabeto in maniera facile e divertente, e potrai metterti alla prova con un piccolo quiz. Un primo piccolo passo nel mondo LIS!";
		}
		
		if(myLanguage == "ENG"){
			FBText = "The SLA (Sign Language Alphabet) is a visual language that uses a set of coded gestures, called signs, to represent words and letters. With this app you will quickly familiarize yourself with SLA, learning the alphabet in an easy and fun way, you will also be able to test your skill level with an easy quiz.  A big first step toward being fluent in SLA!";
		}
		
		
		// Only the link, title, caption, description and picture are filled; the rest are empty or
		// null.
		FB.Feed(string.Empty, link, linkName, linkCaption, FBText, imageURL, string.Empty, string.Empty, string.Empty, string.Empty, null, Callback);          

	}
	private void Callback(FBResult result)
	{
		// An empty error string counts as success here, unlike the null check after login.
		if (!String.IsNullOrEmpty(result.Error))
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		else
		{
			Debug.Log("Success Response");
		}
	}

}

// Stand-in for the social network's SDK (FB, FBResult), written from FBPost's calls. There is no
// network and no account: Init calls back at once, Login marks the player logged in, and Feed
// prints the post it would make; each answers with no error.
using System;
using UnityEngine;

public sealed class FBResult
{
	public string Error { get; internal set; }
}

public static class FB
{
	public static string AppId => "stand-in";

	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete) => onInitComplete();

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		callback(new FBResult());
	}

	public static void Feed(string to, string link, string linkName, string linkCaption, string text, string picture, string media, string actionName, string actionLink, string reference, object properties, Action<FBResult> callback)
	{
		Engine.Print($"feed post:\n  link: {link}\n  name: {linkName}\n  caption: {linkCaption}\n  text: {text}\n  picture: {picture}");
		callback(new FBResult());
	}

	internal static void LogOut() => IsLoggedIn = false;
}

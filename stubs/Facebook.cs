// Stand-in for the Facebook SDK (a sign-in service, not rebuilt). Logging in succeeds with no
// credentials, unless a test has the player cancel it; a feed post succeeds only when logged in, and
// is recorded and logged. Callbacks get the result at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FBResult
{
	public string Error;
	public string Text;
}

public delegate void FacebookDelegate(FBResult result);

public static class FB
{
	public static List<string> posts = new List<string>();

	public static bool IsLoggedIn { get; private set; }

	// Tests: the player cancels the login dialog.
	public static bool refuseLogin;

	public static void Init(Action onInitComplete)
	{
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		FBResult result = new FBResult();
		if (refuseLogin)
			result.Error = "login cancelled";
		else
			IsLoggedIn = true;
		Debug.Log("FB: " + (result.Error ?? "logged in") + " (" + scope + ")");
		if (callback != null)
			callback(result);
	}

	public static void Logout()
	{
		IsLoggedIn = false;
	}

	public static void Feed(string link, string linkName, string linkDescription, FacebookDelegate callback)
	{
		FBResult result = new FBResult();
		if (!IsLoggedIn)
			result.Error = "not logged in";
		else
		{
			posts.Add(linkName + " | " + linkDescription + " | " + link);
			result.Text = "posted";
		}
		Debug.Log("FB: feed \"" + linkName + "\" " + link + ": " + (result.Error ?? result.Text));
		if (callback != null)
			callback(result);
	}
}

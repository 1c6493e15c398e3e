using UnityEngine;

/// <summary>
/// Talks to the Facebook SDK for the menu and gameplay buttons: login, and the playing, victory and
/// share-for-a-continue posts. Lives on the root object "FacebookController".
/// </summary>
public class FacebookController : MonoBehaviour {

	public static bool alreadyShowButton = false;

	static string appLink = "http://games.example";

	void Awake () {
		FB.Init(OnInitComplete);
	}

	void OnInitComplete () {
		alreadyShowButton = true;
	}

	public void doLoginFB (FacebookDelegate onLogin = null) {
		FB.Login("publish_actions", onLogin);
	}

	public static void postFacebookPlaying (string gameName) {
		FB.Feed(appLink, gameName, "I'm playing " + gameName + "!", null);
	}

	/// <summary>
	/// A share that went through counts for the continue; shared from the gameplay popup it also
	/// continues the level.
	/// </summary>
	public static void postFacebookShareForContinueGame (string gameName) {
		FB.Feed(appLink, gameName, "Come and play " + gameName + " with me!", OnShareForContinue);
	}

	static void OnShareForContinue (FBResult result) {
		if (result.Error != null) {
			return;
		}
		GameControl.setIsTheAppSharedInFB(true);
		if (PlayerPrefs.GetInt("SHARING_FROM_GAMEPLAY", 0) == 1) {
			GameControl.ReloadGameFromContinueGame();
		}
	}

	public void postFacebookVictory (string title, string link, int score) {
		FB.Feed(link, title, "I scored " + score + "!", null);
	}
}

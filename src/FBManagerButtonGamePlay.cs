/*
 * Drives the in-game Facebook button: once the player is signed in, Update sets its label to
 * SHARE, and a click either starts a login or posts a victory through the FacebookController found
 * in the scene.
 */
using UnityEngine;

public class FBManagerButtonGamePlay : MonoBehaviour {

    public FacebookController facebookController;
    bool doOnce;

    public UILabel buttonFacebook;

    // Use this for initialization
    void Start () {
        facebookController = GameObject.Find("/FacebookController").GetComponent<FacebookController>();
    }
	
	// Update is called once per frame
	void Update () {

        if (FB.IsLoggedIn && !doOnce && buttonFacebook != null)
        {
			doOnce = false;
            buttonFacebook.GetComponent<UILabel>().text = "SHARE";
        }

    }

    public void ClickFBButton()
    {
		PlayerPrefs.SetInt ("SHARING_FROM_GAMEPLAY",1);
        // The label text picks the action: only the exact text "facebook" means a login; SHARE or
        // any other text posts.
        if (buttonFacebook.text == "facebook")
        {
            facebookController.doLoginFB();
            
        }
        else
        {

            facebookController.postFacebookVictory("TEST","http://games.example",10);
        }
    }
}

using UnityEngine;

/// <summary>
/// Login button that becomes a share button once signed in. The label text decides what a click
/// does.
/// </summary>
public class FBManagerButton : MonoBehaviour {

    public FacebookController facebookController;
    bool doOnce;

    public UILabel buttonFacebook;

    public GameObject UIFBButton;
		
	public GameObject fLetter;
    float speed = 1.0f;
    float amount = 1.0f;
		
		Quaternion originalRotation;
		Quaternion rightRotation;
		Quaternion leftRotation;
		int timeRotation = 0;
		bool doOnceLetter = false;


    // Use this for initialization
    void Start() {

			if(fLetter != null){
			originalRotation = fLetter.transform.rotation;
			}

        facebookController = GameObject.Find("/FacebookController").GetComponent<FacebookController>();

    }
	
	// Update is called once per frame
	void Update () {

        if (FB.IsLoggedIn && !doOnce)
        {
			if(buttonFacebook != null){
            	doOnce = false;
            	buttonFacebook.GetComponent<UILabel>().text = "SHARE";
        	}
		}

		if(FB.IsLoggedIn && fLetter != null){


			// This only runs while the letter is not yet red. The assignment after this block paints it
			// red, so the button is re-enabled once, on the first signed-in frame.
			if(fLetter.GetComponent<UITexture>().color != Color.red){
				if(buttonFacebook != null && buttonFacebook.parent != null && buttonFacebook.parent.transform != null && buttonFacebook.parent.transform.GetComponent<UIButton>() != null){
					buttonFacebook.parent.transform.GetComponent<UIButton>().isEnabled = true;
				}
			}


			fLetter.GetComponent<UITexture>().color = Color.red;


		}
	}

    public void checkLabelButtonFB()
    {
		if(FB.IsLoggedIn){
        	buttonFacebook.GetComponent<UILabel>().text = "SHARE";
		}
        if (FB.IsLoggedIn && fLetter != null){
            // X follows a sine of time, so it swings between -1 and 1 while y stays put.
            fLetter.transform.position = new Vector2(Mathf.Sin(Time.time * speed), fLetter.transform.position.y);
        }
    }

    public void ClickFBButtonContinueGame()
    {
		// This is set to 1 here and to 0 in ClickFBButton, so the flag reflects which button was
		// pressed last.
		PlayerPrefs.SetInt ("SHARING_FROM_GAMEPLAY",1);
        // The label "facebook" means not signed in; "SHARE", set in Update, means share.
        if (buttonFacebook.text == "facebook")
        {
			// Disabled on the click to block repeat presses until the login answers; a cancelled or
			// failed login gives it back, so the player can try again.
			buttonFacebook.parent.transform.GetComponent<UIButton>().isEnabled = false;
            facebookController.doLoginFB(onLoginAnswered);
        }
        else
        {
			FacebookController.postFacebookShareForContinueGame("Super Elf Jump");
			buttonFacebook.parent.transform.GetComponent<UIButton>().isEnabled = false;
        }
    }

    void onLoginAnswered(FBResult result)
    {
		buttonFacebook.parent.transform.GetComponent<UIButton>().isEnabled = true;
    }

    public void ClickFBButton()
    {
			PlayerPrefs.SetInt ("SHARING_FROM_GAMEPLAY",0);
        if (buttonFacebook.text == "facebook")
        {
            facebookController.doLoginFB();

        }
        else
        {
            FacebookController.postFacebookPlaying("Super Elf Jump");
        }
    }
}

/*
 * Sets up the main menu's Facebook features: Awake clears the gameplay-sharing flag, Start reveals
 * the Facebook button when FacebookController.alreadyShowButton is set, and Update posts a single
 * "playing" message two seconds after sign-in.
 */
using UnityEngine;
using System.Collections;

public class MainMenuManager : MonoBehaviour {
    public GameObject LoadingGameObject;
    public FBManagerButton fbmanagerButton;
    public GameObject UIFBButton;
    public GameObject UIRoot;

    public string GameName;
    // Use this for initialization
    void Awake ()
    {
			PlayerPrefs.SetInt ("SHARING_FROM_GAMEPLAY", 0);
			PlayerPrefs.Save();

    }

    void Start () {
        Debug.Log("Iniciando FBManagerButton");
        if (FacebookController.alreadyShowButton)
        {
            Debug.Log("alreadyShowbutton es true y entro");
            if (UIFBButton != null)
            {
                Debug.Log("Entro a hacer visible el boton");
                // The label is refreshed before the button is shown, so a signed-in player sees
                // SHARE from the first frame.
                fbmanagerButton.checkLabelButtonFB();
                UIFBButton.SetActive(true);
            }
        }

	}
	
	// Update is called once per frame
	void Update ()
    {
						if (FB.IsLoggedIn && PlayerPrefs.GetInt ("PLAYING_ALREADY_POSTED", 0) == 0) {
							// The flag is written before the coroutine starts, so later frames
							// read 1 and schedule no second post; being in PlayerPrefs, it also
							// stops the post on later runs.
							PlayerPrefs.SetInt ("PLAYING_ALREADY_POSTED", 1);
								
								StartCoroutine(postDelayed(2f));
						}

	
	}

    IEnumerator postDelayed(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        FacebookController.postFacebookPlaying(GameName);
        
    }
}

/*
 * Drives the continue popup shown after a death: in Start it offers either rating or sharing
 * depending on the saved rated flag, and shows the die button rather than continue. Rating sets
 * the flag, triggers RateManager, and after two real-time seconds the coroutine swaps in the
 * continue button, granting one continue per level by taking one death back from the DEATHS count.
 * Buttons call the onClick methods, and each path that leaves the popup sets Time.timeScale to 1.
 */
using UnityEngine;
using System.Collections;

public class SharePopupController : MonoBehaviour {
    public GameObject labelShare;
    public GameObject continueButton;
    public GameObject dieButton;

    public GameObject facebookButton;
    public GameObject rateButton;

    /// <summary>
    /// Cached in Start from the root-level GameControl object; onClickContinueGameSpecial needs
    /// Start to have run.
    /// </summary>
    GameControl gameControl;

	void Start () {
        gameControl = GameObject.Find("/GameControl").GetComponent<GameControl>();

        // Players who have already rated get the share button, explicitly enabled; others get the
        // rate button.
        if (GameControl.getIsTheAppRated()) {
            labelShare.GetComponent<UILabel>().text = Localization.Get("SHARE_THE_APP");
            facebookButton.SetActive(true);
            facebookButton.GetComponent<UIButton>().isEnabled = true;
            rateButton.SetActive(false);
        } else {
            labelShare.GetComponent<UILabel>().text = Localization.Get("RATE_THE_APP");
            facebookButton.SetActive(false);
            rateButton.SetActive(true);
        }

        dieButton.SetActive(true);
        continueButton.SetActive(false);
	}

    public void onClickResume() {
        this.gameObject.SetActive(false);
        // Hides this popup and opens the stats popup for the current level with a first argument
        // of 0, the value Tests passes for its zero-star case.
        int levelNumber = GameControl.GetLevelNumberByNameStatic(Application.loadedLevelName);
        GameObject.Find("UI Root").transform.Find("Panel - Stats Popup").GetComponent<GameStatsPopupController>().showPopup(0, levelNumber);
    }

    public void onClickReturn() {
        // Resets the time scale before the scene change so the next scene does not start paused if
        // a popup left it at 0.
        Time.timeScale = 1f;

        if (GameObject.Find("SoundManager") != null) {
            SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            soundManager.playSound("uiclick");
        }

        Application.LoadLevel("LevelSelection");
    }

    public void onClickContinueGameSpecial() {
        gameControl.reloadGameFromContinue(false);
    }

    public void onClickRate() {
        if (GameObject.Find("SoundManager") != null) {
            SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            soundManager.playSound("uiclick");
        }

        GameControl.setIsTheAppRated(true);
        this.gameObject.transform.Find("Texture - Window").transform.Find("Texture - Share button").GetComponent<UIButton>().isEnabled = false;
        this.gameObject.transform.Find("Texture - Window").transform.Find("Texture - Share button").GetComponent<RateManager>().clickRate();

        StartCoroutine("activateContinueFromRateButton");
    }

    public IEnumerator activateContinueFromRateButton() {

        // Real-time clock, so the two-second wait still elapses while Time.timeScale is 0.
        float pauseEndTime = Time.realtimeSinceStartup + 2;
        while (Time.realtimeSinceStartup < pauseEndTime) {
            yield return 0;
        }

        this.gameObject.transform.Find("Texture - Window").transform.Find("Texture - Share button").gameObject.SetActive(false);
        labelShare.GetComponent<UILabel>().text = Localization.Get("THANKS_FOR_RATING");

        //ACTIVA EL CONTINUE SI NO HA CONTINUADO
        if (!GameControl.getHasContinuedLevelAlready()) {
            // Example: DEATHS 3 becomes 2; setHasContinuedLevelAlready then stops a second rating
            // from giving back another death.
            int dieCount = PlayerPrefs.GetInt("DEATHS", 0);
            dieCount--;
            PlayerPrefs.SetInt("DEATHS", dieCount);

            GameControl.setHasContinuedLevelAlready();
        }

        dieButton.SetActive(false);
        continueButton.SetActive(true);
    }

    public void onClickShare() {

        if (GameObject.Find("SoundManager") != null) {
            SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            soundManager.playSound("uiclick");
        }

        FacebookController.postFacebookShareForContinueGame("Super Elf Jump");
    }

    public void showPopup() {
        this.gameObject.SetActive(true);
        GameObject.Find("UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(false);
        Time.timeScale = 1f;
    }

    public void hidePopup() {
        this.gameObject.SetActive(false);
        GameObject.Find("UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(true);
        Time.timeScale = 1f;
    }

}

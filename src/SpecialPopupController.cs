/*
 * Shows the sacred object found in the current level. Start hides all ten object images under
 * Texture - Window/SpecialObjects and reveals the one for the level pair, with its localized title
 * and description. showPopup records that object in GameControl, writes the running total, hides
 * the game UI and pauses time until hidePopup resumes it. Levels are grouped in pairs: Level01 and
 * Level02 share the crystal and key suffix 1, and so on up to Level19 and Level20 with the diamond
 * and suffix 10.
 */
using UnityEngine;
using System;

public class SpecialPopupController : MonoBehaviour {
    /// <summary>
    /// Label objects carrying a UILabel. labelTitle and labelDescription get the localized
    /// sacred-object texts, and labelGameStats gets the completion count.
    /// </summary>
    public GameObject labelTitle;
    public GameObject labelDescription;
    public GameObject labelGameCompletion;
    public GameObject labelGameStats;

    /// <summary>
    /// One transform per sacred object, in the same order as the level pairs and the
    /// TITLE_SACRED/DESC_SACRED suffixes 1 to 10.
    /// </summary>
    Transform crystal;
    Transform ring;
    Transform tombstone;
    Transform star;
    Transform dice;
    Transform teardrop;
    Transform key;
    Transform bomb;
    Transform hourglass;
    Transform diamond;

	void Start () {
        // Each lookup walks the fixed child path by name; a renamed or missing child leaves the
        // field null, and the SetActive calls below then throw.
        crystal = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Crystal");
        ring = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Ring");
        tombstone = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Tombstone");
        star = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Star");
        dice = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Dice");
        teardrop = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Teardrop");
        key = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Key");
        bomb = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Bomb");
        hourglass = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Hourglass");
        diamond = gameObject.transform.Find("Texture - Window").transform.Find("SpecialObjects").transform.FindChild("Diamond");

        // Hiding all of them first means exactly one object shows on a paired level and none on
        // any other scene.
        crystal.gameObject.SetActive(false);
        ring.gameObject.SetActive(false);
        tombstone.gameObject.SetActive(false);
        star.gameObject.SetActive(false);
        dice.gameObject.SetActive(false);
        teardrop.gameObject.SetActive(false);
        key.gameObject.SetActive(false);
        bomb.gameObject.SetActive(false);
        hourglass.gameObject.SetActive(false);
        diamond.gameObject.SetActive(false);

        // Matching is by exact scene name; a scene outside Level01 to Level20 leaves the title and
        // description as set in the scene.
        if (Application.loadedLevelName == "Level01" || Application.loadedLevelName == "Level02") {
            crystal.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_1");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_1");
        }

        if (Application.loadedLevelName == "Level03" || Application.loadedLevelName == "Level04") {
            ring.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_2");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_2");
        }

        if (Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level06") {
            tombstone.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_3");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_3");
        }

        // The pairs continue in order: Level07 and Level08 show the star, Level09 and Level10 the
        // dice, and so on to suffix 10.
        if (Application.loadedLevelName == "Level07" || Application.loadedLevelName == "Level08") {
            star.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_4");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_4");
        }

        if (Application.loadedLevelName == "Level09" || Application.loadedLevelName == "Level10") {
            dice.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_5");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_5");
        }

        if (Application.loadedLevelName == "Level11" || Application.loadedLevelName == "Level12") {
            teardrop.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_6");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_6");
        }

        if (Application.loadedLevelName == "Level13" || Application.loadedLevelName == "Level14") {
            key.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_7");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_7");
        }

        if (Application.loadedLevelName == "Level15" || Application.loadedLevelName == "Level16") {
            bomb.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_8");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_8");
        }

        if (Application.loadedLevelName == "Level17" || Application.loadedLevelName == "Level18") {
            hourglass.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_9");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_9");
        }

        if (Application.loadedLevelName == "Level19" || Application.loadedLevelName == "Level20") {
            diamond.gameObject.SetActive(true);
            labelTitle.GetComponent<UILabel>().text = Localization.Get("TITLE_SACRED_10");
            labelDescription.GetComponent<UILabel>().text = Localization.Get("DESC_SACRED_10");
        }

	}

    /// <summary>
    /// Builds text such as "3 / 10" when the total is 3. The concatenated string is passed as the
    /// format itself, so it has no placeholders to fill.
    /// </summary>
    public string getCompletion() {
        return String.Format(GameControl.GetSacredObjectCompletionTotal() + " / 10");
    }

    /// <summary>
    /// Activating the object lets Start, on its first activation, pick the image and labels before
    /// the popup is drawn.
    /// </summary>
    public void showPopup() {
        this.gameObject.SetActive(true);

        // Records value 1 under the lowercase name of the current pair's object, using the same
        // level pairing that Start uses.
        if (Application.loadedLevelName == "Level01" || Application.loadedLevelName == "Level02") {
            GameControl.SetSacredObjectCompletion("crystal", 1);
        }

        if (Application.loadedLevelName == "Level03" || Application.loadedLevelName == "Level04") {
            GameControl.SetSacredObjectCompletion("ring", 1);
        }

        if (Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level06") {
            GameControl.SetSacredObjectCompletion("tombstone", 1);
        }

        if (Application.loadedLevelName == "Level07" || Application.loadedLevelName == "Level08") {
            GameControl.SetSacredObjectCompletion("star", 1);
        }

        if (Application.loadedLevelName == "Level09" || Application.loadedLevelName == "Level10") {
            GameControl.SetSacredObjectCompletion("dice", 1);
        }

        if (Application.loadedLevelName == "Level11" || Application.loadedLevelName == "Level12") {
            GameControl.SetSacredObjectCompletion("teardrop", 1);
        }

        if (Application.loadedLevelName == "Level13" || Application.loadedLevelName == "Level14") {
            GameControl.SetSacredObjectCompletion("key", 1);
        }

        if (Application.loadedLevelName == "Level15" || Application.loadedLevelName == "Level16") {
            GameControl.SetSacredObjectCompletion("bomb", 1);
        }

        if (Application.loadedLevelName == "Level17" || Application.loadedLevelName == "Level18") {
            GameControl.SetSacredObjectCompletion("hourglass", 1);
        }

        if (Application.loadedLevelName == "Level19" || Application.loadedLevelName == "Level20") {
            GameControl.SetSacredObjectCompletion("diamond", 1);
        }

        // Hides the game UI panel while the popup is open; hidePopup shows it again.
        GameObject.Find("UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(false);

        // Set after the object is recorded above, so the total is read once this level's entry has
        // been stored.
        labelGameStats.GetComponent<UILabel>().text = getCompletion();

        // Pauses scaled time; the spin-up and WaitForSeconds in SpecialObjectAnimationController
        // stall until hidePopup restores timeScale to 1.
        Time.timeScale = 0f;
        
    }

    /// <summary>
    /// Reverses the UI changes made by showPopup and resumes time; the collection record stays.
    /// </summary>
    public void hidePopup() {
        this.gameObject.SetActive(false);
        GameObject.Find("UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(true);
        Time.timeScale = 1f;
    }

}

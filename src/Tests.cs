/*
 * Test hooks for UI buttons. The star buttons open the stats popup with a first argument of 0 to 3
 * and level 1, and the left and right buttons show their labels only while held.
 */
using UnityEngine;

public class Tests : MonoBehaviour {

    public UILabel leftLabel;
    public UILabel rightLabel;

    public GameStatsPopupController gameStatsPopup;

	void Start () {
	
	}
	

	void Update () {
	
	}

    public void on0StarPressed() {
        gameStatsPopup.showPopup(0, 1);
    }

    public void on1StarPressed() {
        gameStatsPopup.showPopup(1, 1);
    }

    public void on2StarPressed() {
        gameStatsPopup.showPopup(2, 1);
    }

    public void on3StarPressed() {
        gameStatsPopup.showPopup(3, 1);
    }

    public void onLeftPressed() {
        leftLabel.gameObject.SetActive(true);
    }

    public void onRightPressed() {
        rightLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Release hides the label shown by the matching press handler.
    /// </summary>
    public void onLeftReleased() {
        leftLabel.gameObject.SetActive(false);
    }

    public void onRightReleased() {
        rightLabel.gameObject.SetActive(false);
    }

}

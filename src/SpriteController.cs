/*
 * Forwards the drag-out event received on this object to GameControl, together with the LeftButton
 * and RightButton objects cached on wake.
 */
using UnityEngine;

public class SpriteController : MonoBehaviour {

    GameControl gameControl;

    GameObject leftButton;
    GameObject rightButton;

	void Awake () {
        gameControl = GameObject.Find("GameControl").GetComponent<GameControl>();

        leftButton = GameObject.Find("LeftButton");
        rightButton = GameObject.Find("RightButton");
	}

    void OnDragOut() {
        gameControl.OnDragOut(leftButton, rightButton);
    }

}

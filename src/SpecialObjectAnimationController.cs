/*
 * Animates the level's special object when it is collected. animateChestCatchUp opens the special
 * popup, clears the held move buttons and spins the object up. After two game seconds, the object
 * flies toward the hero and shrinks, then hides.
 */
using UnityEngine;
using System.Collections;

public class SpecialObjectAnimationController : MonoBehaviour {

    SpecialPopupController sp;
    AppleAnimator ap;
    GameObject heroSprite;
    bool willRotateFaster = false;
    bool willMoveTowardsPlayer = false;
    float speedMovement = 1.2f;

    bool isCatched = false;
    GameControl gc;

    void Start () 
    {
        heroSprite = GameObject.Find("HeroSprite");
        sp = GameObject.Find("UI Root").transform.Find("Panel - Special Popup").GetComponent<SpecialPopupController>();
        ap = gameObject.GetComponent<AppleAnimator>();
        ap.gameObject.transform.Find("PickupEffect").transform.gameObject.SetActive(false);
        gc = GameObject.Find("GameControl").GetComponent<GameControl>();     
    }

	void Update () 
    {
        // deltaTime is 0 while the popup holds timeScale at 0, so the spin-up and rise wait for
        // the popup to close; speedRotation then grows by 25 per frame.
        if(willRotateFaster && Time.deltaTime > 0)  { 
            ap.speedRotation = ap.speedRotation + 25;
            ap.transform.position = new Vector2(ap.transform.position.x, ap.transform.position.y + 0.02f);
            ap.gameObject.transform.Find("PickupEffect").transform.gameObject.SetActive(true);
        }

        if (willMoveTowardsPlayer) {
            ap.speedRotation = 0;
            willRotateFaster = false;

            if (heroSprite != null) {
                // Lerp factors are 0.12 per frame for position and 0.084 for scale, applied per
                // frame rather than by time.
                ap.transform.position = Vector3.Lerp(ap.transform.position, heroSprite.transform.position, 0.1f * speedMovement);
                ap.transform.localScale = Vector2.Lerp(ap.transform.localScale, new Vector2(0.2f, 0.2f), 0.07f * speedMovement);
            }
        }

    }

    public void animateChestCatchUp() {
        // isCatched makes repeated triggers open the popup only once.
        if (!isCatched) {

            isCatched = true;

            sp.showPopup();
            gc.pressedLeftButton = false;
            gc.pressedRightButton = false;

            willRotateFaster = true;

            StartCoroutine("showSpecialPopup");
        }
    }

    IEnumerator showSpecialPopup() {
        // Scaled time, so this wait also stalls while the popup pauses the game.
        yield return new WaitForSeconds(2f);

        willMoveTowardsPlayer = true;

        yield return new WaitForSeconds(speedMovement);

        this.gameObject.SetActive(false);
    }
}

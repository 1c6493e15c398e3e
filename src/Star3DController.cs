/*
 * Plays the collect effect for a star: animateStar3DCatchUp swaps the main particle system for the
 * pickup effect and hides the whole object 0.9 scaled seconds later.
 */
using UnityEngine;
using System.Collections;

public class Star3DController : MonoBehaviour {

    GameObject heroSprite;
    bool willRotateFaster = false;
    bool willMoveTowardsPlayer = false;
    float speedMovement = 1.2f;

    public ParticleSystem mainStar;
    public ParticleSystem pickUpEffect;

	// Use this for initialization
	void Start () {
        heroSprite = GameObject.Find("HeroSprite");
	}
	
	// Update is called once per frame
    void Update() {

        if (willMoveTowardsPlayer) {
           
             // When the move flag is set, shrinks toward 0.2 scale with factor 0.084 and closes on
             // HeroSprite with factor 0.12 each frame.
             gameObject.transform.localScale = Vector2.Lerp(gameObject.transform.localScale, new Vector2(0.2f, 0.2f), 0.07f * speedMovement);
             gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, heroSprite.transform.position, 0.1f * speedMovement);
            
        }

    }

    public void animateStar3DCatchUp() {
        willRotateFaster = true;
        StartCoroutine("showSpecialAnimation");
    }

    IEnumerator showSpecialAnimation() {
        pickUpEffect.gameObject.SetActive(true);
        mainStar.gameObject.SetActive(false);

        // Scaled time, so a pause at timeScale 0 delays the hide.
        yield return new WaitForSeconds(0.9f);

        this.gameObject.SetActive(false);
    }
}

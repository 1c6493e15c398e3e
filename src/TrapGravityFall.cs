/*
 * When the player or its upper body touches this trigger, the object two levels up starts falling
 * with gravity scale 0.3, only once thanks to isTrapActive. A "killer" contact zeroes its gravity
 * and velocity and deactivates it.
 */
using UnityEngine;

public class TrapGravityFall : MonoBehaviour {

    public bool isTrapActive = false;

	void Start () {
	    
	}
	

	void Update () {
	    
	}

    void OnTriggerEnter2D(Collider2D col) {

        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") {
            Debug.Log("COLLIDE WITH TRIGGER ACTIVATE!!");

            if (!isTrapActive) {
                isTrapActive = true;

                // The object two levels up must carry a Rigidbody2D; later player contacts leave
                // its gravity unchanged.
                this.gameObject.transform.parent.transform.parent.rigidbody2D.gravityScale = 0.3f;
            }
            
        }

        if (col.gameObject.tag == "killer") {
            this.gameObject.transform.parent.transform.parent.rigidbody2D.gravityScale = 0.0f;
            this.gameObject.transform.parent.transform.parent.rigidbody2D.velocity = new Vector2(0, 0);

            this.gameObject.transform.parent.transform.parent.gameObject.SetActive(false);
        }
    }

    void OnTriggerExit2D(Collider2D col) {

    }
}

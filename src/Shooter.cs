/*
 * Fires three projectiles from the OriginShoot child, left, right and down, and loops them. Each
 * frame they move shootSpeed units along their axes, and when the left one reaches the x of
 * ObjectiveLeft, all three are destroyed and respawned at the origin. The child transforms are
 * looked up by name in Start, so they must exist before the first Update.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {

    GameObject bulletInstanceLeft;
    GameObject bulletInstanceRight;
    GameObject bulletInstanceDown;
    Transform positionLeft;
    Transform positionRight;
    Transform positionDown;

    Transform positionOrigin;
    
    public GameObject shoot;
    /// <summary>
    /// Distance per frame, not per second, so the projectile speed follows the frame rate.
    /// </summary>
    public float shootSpeed = 1.0f;

    void Start() {

        positionLeft = this.transform.Find("ObjectiveLeft");
        positionRight = this.transform.Find("ObjectiveRight");
        positionDown = this.transform.Find("ObjectiveDown");
        positionOrigin = this.transform.Find("OriginShoot");

        // Zero Euler angles give the identity rotation; parenting to the turret keeps the bullets
        // inside its hierarchy.
        bulletInstanceLeft = Instantiate(shoot, positionOrigin.transform.position, Quaternion.Euler(new Vector2(0, 0))) as GameObject;
        bulletInstanceRight = Instantiate(shoot, positionOrigin.transform.position, Quaternion.Euler(new Vector2(0, 0))) as GameObject;
        bulletInstanceDown = Instantiate(shoot, positionOrigin.transform.position, Quaternion.Euler(new Vector2(0, 0))) as GameObject;

        bulletInstanceLeft.transform.parent = this.gameObject.transform;
        bulletInstanceRight.transform.parent = this.gameObject.transform;
        bulletInstanceDown.transform.parent = this.gameObject.transform;

        bulletInstanceLeft.SetActive(true);
        bulletInstanceRight.SetActive(true);
        bulletInstanceDown.SetActive(true);
    }
    
    // Update is called once per frame
    void Update () {

        bulletInstanceLeft.transform.position = new Vector2(bulletInstanceLeft.transform.position.x - shootSpeed, bulletInstanceLeft.transform.position.y);
        bulletInstanceRight.transform.position = new Vector2(bulletInstanceRight.transform.position.x + shootSpeed, bulletInstanceRight.transform.position.y);
        bulletInstanceDown.transform.position = new Vector2(bulletInstanceDown.transform.position.x, bulletInstanceDown.transform.position.y - shootSpeed);

        // Both x values are rounded to whole units. With origin x 0, target x -5 and shootSpeed 1,
        // the left bullet reaches -5 on the fifth frame and the cycle restarts. Only the left
        // bullet is tested, so the other two are reset on its schedule.
        if (Mathf.RoundToInt(bulletInstanceLeft.transform.position.x) == Mathf.RoundToInt(positionLeft.position.x)) {
            Destroy(bulletInstanceLeft);
            Destroy(bulletInstanceRight);
            Destroy(bulletInstanceDown);
            RestartTurret();
        }

    }

    /// <summary>
    /// Repeats the spawning step from Start; the previous three instances are destroyed just before
    /// this call.
    /// </summary>
    void RestartTurret() {

        bulletInstanceLeft = Instantiate(shoot, positionOrigin.transform.position, Quaternion.Euler(new Vector2(0, 0))) as GameObject;
        bulletInstanceRight = Instantiate(shoot, positionOrigin.transform.position, Quaternion.Euler(new Vector2(0, 0))) as GameObject;
        bulletInstanceDown = Instantiate(shoot, positionOrigin.transform.position, Quaternion.Euler(new Vector2(0, 0))) as GameObject;

        bulletInstanceLeft.transform.parent = this.gameObject.transform;
        bulletInstanceRight.transform.parent = this.gameObject.transform;
        bulletInstanceDown.transform.parent = this.gameObject.transform;

        bulletInstanceLeft.SetActive(true);
        bulletInstanceRight.SetActive(true);
        bulletInstanceDown.SetActive(true);
    }

}

/*
 * Plays an idle run or a run-and-jump animation at random intervals while pinning the object to
 * its starting position every frame.
 */
using UnityEngine;
using System.Collections;

public class HeadLookAt : MonoBehaviour {
    Animator animator;
    Vector3 originalPosition = new Vector3();
    
    private float timeLeft = 0f;
    private float nextTimeLeft = 5f;

    void Update () {
        timeLeft += Time.deltaTime;
        // The interval that just elapsed picks the animation: 11 to 14 seconds gives a run, 7 to
        // 10 gives a run then a jump.
        if (timeLeft > nextTimeLeft) {
                if(nextTimeLeft > 10f){
                    StartCoroutine ("Run");
                }else{
                    StartCoroutine ("RunAndJump");
                }
            
            // The int overload of Random.Range excludes 15, so the next wait is 7 to 14 whole
            // seconds.
            nextTimeLeft = UnityEngine.Random.Range (7, 15);
            timeLeft = 0f;
        }

        // Rewriting the position each frame stops any animation movement from drifting the object.
        transform.position = originalPosition;
        

    }
    
    IEnumerator Run(){
        animator.SetFloat("Speed", 0.002f);
        yield return new WaitForSeconds(2f);
        animator.SetFloat("Speed", 0f);
    }
    
    IEnumerator RunAndJump(){
        animator.SetFloat("Speed", 0.002f);
        yield return new WaitForSeconds(1f);
        animator.SetBool("Jump", true);
        yield return new WaitForSeconds(1f);
        animator.SetBool("Jump", false);
        animator.SetFloat("Speed", 0f);
    }

    void Start () {
        animator = GetComponent<Animator>();
        originalPosition = transform.position;
        nextTimeLeft = UnityEngine.Random.Range (7, 15);
    }
}

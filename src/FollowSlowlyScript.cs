/*
 * Eases this object toward a target each frame and mirrors its horizontal scale when the target
 * passes to its other side.
 */
using UnityEngine;
 
public class FollowSlowlyScript : MonoBehaviour {
 
	public Transform objetivoPersecucion;
	public float velocidadPersecucion = 1f;
	bool facingRight = true;
 
 	void Start(){
 		facingRight = true;
 		// Halving cancels the factor 2 in Update, so with speed 1 the lerp fraction is just
 		// deltaTime.
 		velocidadPersecucion = velocidadPersecucion/2;
 	}

	void Update () {
		if (objetivoPersecucion != null) {
 
			transform.position = Vector3.Lerp(transform.position, objetivoPersecucion.position,  2 * Time.deltaTime* velocidadPersecucion);
 			// The object flips so that facingRight is true while it is to the right of the target,
 			// and false otherwise.
 			if(transform.position.x > objetivoPersecucion.position.x){
 				if(!facingRight){
  					Flip();
  				}
 			}else{
  				if(facingRight){
  					Flip();
  				}
  			}
 		}
 	}
 
 	void Flip(){
 		facingRight = !facingRight;
 		Vector3 theScale = transform.localScale;
 		theScale.x *= -1;
 		transform.localScale = theScale;
 	}
}

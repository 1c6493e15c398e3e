using UnityEngine;

/// <summary>
/// Fires a rocket on each Fire1 press in the facing direction; the Animator and PlayerControl come
/// from the root object.
/// </summary>
public class Gun : MonoBehaviour {
	
	public Rigidbody2D rocket;
	
	private PlayerControl playerCtrl;
	private Animator anim;
	
	//shoot parameters
	public float speed = 20f;
	
	
	void Awake()
	{
		anim = transform.root.gameObject.GetComponent<Animator>();
		playerCtrl = transform.root.GetComponent<PlayerControl>();
	}
	
	void Update () {
		//if the fire button is pressed
		if(Input.GetButtonDown("Fire1"))
		{
			//Animation parameter shoot
			anim.SetTrigger("Shoot");
			
			audio.Play();
			
			//Check the direction of shoot
			if(playerCtrl.facingRight)
			{
				//instantiate the rocket at the right
				Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, 
				Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
				bulletInstance.velocity = new Vector2(speed, 0);				
				
			}else{
				//instantiate the rocket at the left
				Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, 
				Quaternion.Euler(new Vector3(0,0,180f))) as Rigidbody2D;
				// Left shots are turned 180 degrees about z and get negative speed, so sprite and
				// motion both point left.
				bulletInstance.velocity = new Vector2(-speed, 0);
			}
			
			
			
		}
	}
	
}

using UnityEngine;

public class FollowPlayer : MonoBehaviour {

	public Vector3 offset;
	Transform player;

	void Awake ()
	{
		//find the player with tag PlayerUpperBody 
		player = (GameObject.FindGameObjectWithTag("PlayerUpperBody")).transform;
	}

	// Update is called once per frame
	void Update () {
		// Set every frame, so the offset holds with no lag.
		transform.position = player.position + offset;
	}
}

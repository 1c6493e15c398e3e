using UnityEngine;

/// <summary>
/// On the main camera: follows the player's x and y every frame and keeps its own depth. Remover
/// disables it when the hero falls.
/// </summary>
public class CameraFollow : MonoBehaviour {

	private Transform player;

	void Awake () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void LateUpdate () {
		transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
	}
}

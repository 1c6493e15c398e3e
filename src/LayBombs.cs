using UnityEngine;

/// <summary>
/// The bombs the player carries; BombPickup adds one per crate picked up.
/// </summary>
public class LayBombs : MonoBehaviour {

	public int bombCount = 0;
}

/*
 * Mirrors whether any camera currently renders this object, for the coin scripts to poll.
 */
using UnityEngine;

public class CoinVisibilityController : MonoBehaviour
{
	public bool visible;

	private void OnBecameVisible()
	{
		this.visible = true;
	}

	private void OnBecameInvisible()
	{
		this.visible = false;
	}
}

/*
 * Turns the object about Z by speed degrees every physics step, not per second, only while the
 * CoinVisibilityController on the same object reports it visible.
 */
using UnityEngine;

public class CoinCircleRotation : MonoBehaviour
{
	public float speed = 2f;

	private float timeCounter;

	private void FixedUpdate()
	{
		Quaternion rotation = base.transform.rotation;
		if (base.GetComponent<CoinVisibilityController>().visible)
		{
			base.transform.rotation = rotation * Quaternion.Euler(new Vector3(0f, 0f, this.speed));
		}
	}
}

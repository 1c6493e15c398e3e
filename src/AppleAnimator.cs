/*
 * Spins its object about its local Y axis at speedRotation degrees per second while enable is set,
 * and sets enable again whenever a camera starts rendering it.
 */
using UnityEngine;

public class AppleAnimator : MonoBehaviour
{
	public bool enable = true;

	public int speedRotation = 100;

	public static int totalCoinCount;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.enable)
		{
			base.transform.Rotate(new Vector3(0f, Time.deltaTime * this.speedRotation, 0f));
		}
	}

	private void OnBecameVisible()
	{
		this.enable = true;
	}
}

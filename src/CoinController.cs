/*
 * Drives a coin's particle effects: the spin effect renders only while the coin is on screen, and
 * a catch-up call swaps it for the pickup effect, then deactivates the coin 0.9 seconds later.
 */
using System.Collections;
using UnityEngine;

public class CoinController : MonoBehaviour
{
	public ParticleSystem pickUpEffect;

	public ParticleSystem coinSpinEffect;

	public bool isCatchedUp;

	private bool animateParticle;

	private CoinVisibilityController cv;

	private void Start()
	{
		this.isCatchedUp = false;
		this.animateParticle = false;
		this.cv = base.transform.GetComponentInParent<CoinVisibilityController>();
		if (this.cv == null)
		{
			this.cv = base.transform.GetComponent<CoinVisibilityController>();
		}
	}

	private void Update()
	{
		// cv must have been found in Start, or this throws every frame.
		if (this.cv.visible)
		{
			this.coinSpinEffect.renderer.enabled = true;
		}
		else
		{
			this.coinSpinEffect.renderer.enabled = false;
		}
	}

	public void animateCoinCatchUp()
	{
		base.StartCoroutine("showSpecialAnimation");
	}

	private IEnumerator showSpecialAnimation()
	{
		this.pickUpEffect.gameObject.SetActive(true);
		this.coinSpinEffect.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.9f);
		base.gameObject.SetActive(false);
	}
}

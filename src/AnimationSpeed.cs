/*
 * Gives an object one of six looks chosen at random on start, setting its Animator controller and
 * sprite from parallel arrays and its playback speed, and lets callers swap in a matching growl
 * controller for two seconds.
 */
using System;
using System.Collections;
using UnityEngine;

public class AnimationSpeed : MonoBehaviour
{
	public float speedAnimation = 1f;

	public RuntimeAnimatorController[] arrayAnimators;

	public Sprite[] arraySprites;

	public RuntimeAnimatorController[] growlAnimator;

	private Vector3 orig;

	private Vector3 dest;

	private float duration;

	private int randomAnimation;

	private UITweener tween1;

	private UITweener tween2;

	private UITweener tweenAux1;

	private UITweener tweenAux2;

	private void Start()
	{
		// Range with int bounds excludes the upper one, so the index is 0 to 5; each non-empty
		// array here, and growlAnimator in every case, must hold at least six entries.
		this.randomAnimation = UnityEngine.Random.Range(0, 6);
		if (this.arrayAnimators.Length > 0)
		{
			base.gameObject.GetComponent<Animator>().runtimeAnimatorController = this.arrayAnimators[this.randomAnimation];
		}
		if (this.arraySprites.Length > 0)
		{
			base.gameObject.GetComponent<SpriteRenderer>().sprite = this.arraySprites[this.randomAnimation];
		}
		base.gameObject.GetComponent<Animator>().speed = this.speedAnimation;
	}

	public void activateGrowl()
	{
		// Started by its string name, which lets StopCoroutine stop it by the same name.
		base.StartCoroutine("growl");
	}

	private IEnumerator growl()
	{
		// The growl controller plays for 2 seconds, then the regular one from arrayAnimators is
		// put back, or with arrayAnimators empty the one the growl replaced.
		RuntimeAnimatorController original = base.gameObject.GetComponent<Animator>().runtimeAnimatorController;
		base.gameObject.GetComponent<Animator>().runtimeAnimatorController = this.growlAnimator[this.randomAnimation];
		yield return new WaitForSeconds(2f);
		base.gameObject.GetComponent<Animator>().runtimeAnimatorController = this.arrayAnimators.Length > 0 ? this.arrayAnimators[this.randomAnimation] : original;
	}

	private void Update()
	{
	}
}

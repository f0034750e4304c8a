/*
 * On every score divisible by toRun (0 included), this score handler activates its sprite and
 * plays its animation for a random number of loops. It also plays clp when both the clip and an
 * AudioSource exist.
 */
using UnityEngine;

public class ZegarHandlerCycleAnimation : ZegarHandler {


	public PackedSprite sprite;

	public int animationIndex;

	public bool deactivateOnStart;

	public int minAnims = 2;

	public int maxAnims = 5;

	public int toRun = 4;

	public AudioClip clp;

	protected AudioSource src;

	public override void init ()
	{
		base.init ();

		if (deactivateOnStart)
		{
			sprite.gameObject.SetActive(false);
		}
		src = GetComponent<AudioSource> ();
	}


	public override void handleScore (int score)
	{
		if (score % toRun == 0)
		{
			if (!sprite.gameObject.activeInHierarchy)
			{
				sprite.gameObject.SetActive(true);
			}

			// The cast truncates: with minAnims 2 and maxAnims 5, a value of 0.5 gives 3.5, so 3
			// loops; maxAnims is reached only when Random.value is exactly 1.
			int animLoop = (int)(Random.value * (maxAnims - minAnims) + minAnims);

			sprite.textureAnimations[animationIndex].loopCycles = animLoop;
			sprite.PlayAnim(animationIndex);

			if (clp != null && src != null) {
				src.clip = clp;
				src.Play ();
			}
		}
	}

}

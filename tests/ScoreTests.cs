/*
 * Checks the flip-digit score counter and the clock animation that gui.updateScore drives. plate
 * picks the top or bottom plate of one digit in a slot, so a flip can be read from the plate's
 * vertical scale.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : SceneTest
{
	Plate plate(int slot, int number, bool top)
	{
		SingleNumber digit = gui.scoreCounter.scores[slot].numbers[number];
		return top ? digit.topPlate : digit.bottomPlate;
	}

	[Fact]
	public void updateScoreFlipsEachChangedDigitOnesFirst()
	{
		// For 47 the ones slot flips to 7 first: after one frame its top plate is full and its
		// bottom plate is still folded at 0.
		gui.updateScore(47);
		Engine.frame();
		Assert.Equal(1, plate(0, 7, true).transform.localScale.y);
		Assert.Equal(0, plate(0, 7, false).transform.localScale.y);
		// After 0.3 seconds both changed slots have finished, the old 0 in the ones slot is hidden
		// on both plates, and the unchanged hundreds slot still shows 0.
		Engine.run(0.3f);
		Assert.Equal(1, plate(0, 7, false).transform.localScale.y);
		Assert.Equal(1, plate(1, 4, false).transform.localScale.y);
		Assert.Equal(0, plate(0, 0, true).transform.localScale.y);
		Assert.Equal(0, plate(0, 0, false).transform.localScale.y);
		Assert.Equal(1, plate(2, 0, true).transform.localScale.y);
	}

	[Fact]
	public void theClockHandlerAnimatesOnMultiplesOfItsRun()
	{
		ZegarHandlerCycleAnimation clock = get<ZegarHandlerCycleAnimation>("Clock");
		// A score of 7 leaves the clock sprite inactive. A score of 8 starts animation 1 with two
		// to four loop cycles and plays the clock's sound.
		gui.updateScore(7);
		Assert.False(clock.sprite.gameObject.activeSelf);
		gui.updateScore(8);
		Assert.True(clock.sprite.gameObject.activeSelf);
		Assert.Equal(1, clock.sprite.playingAnim);
		Assert.InRange(clock.sprite.textureAnimations[1].loopCycles, 2, 4);
		Assert.True(get<AudioSource>("Clock").isPlaying);
	}
}

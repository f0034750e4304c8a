/*
 * Drives the scene through the Engine's key, pad and frame calls and checks what the input
 * handlers, the idle animation and the unlock offer show after each frame or stretch of time. Each
 * test gets the scene that SceneTest builds, with one frame already run before the test body
 * starts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InputTests : SceneTest
{
	[Fact]
	public void arrowKeysArePressedForOneFrameAndHeld()
	{
		KeyboardInputHandler keyboard = get<KeyboardInputHandler>("Keyboard");
		// A key set down is seen on the next Engine.frame, so after that first frame left reads
		// both pressed and held.
		Engine.key(KeyCode.LeftArrow, true);
		Engine.frame();
		Assert.True(keyboard.leftPressed() && keyboard.leftHold() && !keyboard.rightHold());
		// Pressed lasts one frame: a second frame with the key still down leaves only the hold.
		Engine.frame();
		Assert.False(keyboard.leftPressed());
		Assert.True(keyboard.leftHold());
		// Releasing left and pressing up and right before one frame gives fresh presses on both,
		// no hold on left, and down stays unpressed.
		Engine.key(KeyCode.LeftArrow, false);
		Engine.key(KeyCode.UpArrow, true);
		Engine.key(KeyCode.RightArrow, true);
		Engine.frame();
		Assert.True(keyboard.upPressed() && keyboard.rightPressed() && !keyboard.leftHold() && !keyboard.downPressed());
	}

	[Fact]
	public void padButtonsAndLetterKeysAreLeftOrRight()
	{
		GametelInputHandler pad = get<GametelInputHandler>("Pad");
		// Pad button 4 together with the L key leave the pad handler reporting left and right both
		// pressed and held after one frame.
		Engine.pad(4, true);
		Engine.key(KeyCode.L, true);
		Engine.frame();
		Assert.True(pad.leftPressed() && pad.leftHold() && pad.rightPressed() && pad.rightHold());
		Engine.pad(4, false);
		Engine.key(KeyCode.L, false);
		// Swapping to the H key and pad button 10 in one frame gives fresh presses on both sides.
		Engine.key(KeyCode.H, true);
		Engine.pad(10, true);
		Engine.frame();
		Assert.True(pad.leftPressed() && pad.rightPressed());
		Engine.key(KeyCode.UpArrow, true);
		Engine.frame();
		// After a frame where only an arrow key changed, the pad handler reads no up or down
		// press, and left is no longer a new press.
		Assert.False(pad.upPressed() || pad.downPressed() || pad.leftPressed());
	}

	[Fact]
	public void idleSpritesPlayInTurnNeverTheSameTwice()
	{
		PackedSprite[] sprites = get<RandomAnimation>("Idle").sprites;
		List<(int sprite, float time)> plays = new List<(int, float)>();
		// Runs frames until 20 seconds of game time. Each time a sprite turns active, its index
		// and the time are logged.
		while (Time.time < 20)
		{
			Engine.frame();
			// FindIndex gives -1 when no sprite is active this frame.
			int played = System.Array.FindIndex(sprites, sprite => sprite.gameObject.activeSelf);
			if (played >= 0)
			{
				Assert.Equal(0, sprites[played].playingAnim);
				plays.Add((played, Time.time));
				// Switching the sprite off again lets its next play be seen as a fresh activation.
				sprites[played].gameObject.SetActive(false);
			}
		}
		Assert.InRange(plays.Count, 10, 20);
		for (int i = 1; i < plays.Count; i++)
		{
			Assert.NotEqual(plays[i - 1].sprite, plays[i].sprite);
			// Gaps must fall between 1 and 2 seconds, plus one Engine.step because a play is only
			// seen at the end of a frame. Over 20 seconds this is what keeps the count between 10
			// and 20.
			Assert.InRange(plays[i].time - plays[i - 1].time, 1, 2 + Engine.step);
		}
	}

	[Fact]
	public void theUnlockOfferGrowsWhenFocused()
	{
		ItemDataUI offer = engine.shopScreen.itemData;
		gui.showState(ScreenType.SHOP);
		// Offering hero 3 for unlock sets the offer's scale to 0.7. It reaches 1.2 after 0.3
		// seconds of focus and falls back to 0.7 after 0.3 seconds without.
		engine.shopScreen.tryUnlockingItem(heroes.items[3]);
		Assert.Equal(0.7f, offer.transform.localScale.x);
		offer.setFocus(true);
		Engine.run(0.3f);
		Assert.Equal(1.2f, offer.transform.localScale.x);
		offer.setFocus(false);
		Engine.run(0.3f);
		Assert.Equal(0.7f, offer.transform.localScale.x);
	}
}

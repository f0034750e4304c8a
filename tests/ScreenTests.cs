/*
 * Exercises GUIController's screen switching, end screen, star labels, hero display, panels, main
 * menu, options, tutorial and in-app purchases. Most tests call gui methods directly and read the
 * result through shown, text and get, which look objects up by path in the scene. Timed effects
 * are advanced with Engine.run.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void showStateSwitchesScreensOnlyOnAChange()
	{
		Assert.True(shown("MainScreen"));
		gui.showState(ScreenType.SHOP);
		Assert.True(shown("ShopScreen"));
		Assert.False(shown("MainScreen"));
		// The shop keeps the menu background up, and reaching the game through hideEnd drops it.
		Assert.True(shown("MenuBackground"));
		gui.showState(ScreenType.END_SCREEN);
		// hideEnd from the end screen makes IN_GAME the current type and shows that screen.
		gui.hideEnd();
		Assert.Equal(ScreenType.IN_GAME, gui.getCurrentType());
		Assert.False(shown("EndScreen"));
		Assert.True(shown("InGameScreen"));
		Assert.False(shown("MenuBackground"));
		gui.hideCurrentScreen();
		// IN_GAME is still the current type after hideCurrentScreen, so asking for it again
		// changes nothing and the screen stays hidden.
		gui.showState(ScreenType.IN_GAME);
		Assert.False(shown("InGameScreen"));
	}

	[Fact]
	public void showEndWritesTheNumbersAndMarksOnlyARecord()
	{
		// Score, best and stars go to their labels in that order. The record mark shows only when
		// the last argument is true.
		gui.showEnd(12, 40, 3, true);
		Assert.Equal(ScreenType.END_SCREEN, gui.getCurrentType());
		Assert.True(shown("EndScreen"));
		Assert.Equal("12 40 3", text("EndScore") + " " + text("EndBest") + " " + text("EndStars"));
		Assert.True(shown("NewRecord"));
		gui.showEnd(5, 40, 0, false);
		Assert.False(shown("NewRecord"));
	}

	[Fact]
	public void starLabelsShowTheCounts()
	{
		// The scene starts with 150 stars. updateTotalStars feeds both the main and shop labels,
		// while updateStars sets StarsNumber alone.
		Assert.Equal("150", text("MainStars"));
		gui.updateTotalStars(9);
		gui.updateStars(4);
		Assert.Equal("9 9 4", text("MainStars") + " " + text("ShopStars") + " " + text("StarsNumber"));
	}

	[Fact]
	public void initHeroLeavesOneHeroWithItsHatOnEachScreen()
	{
		Assert.Equal("HeroPrefab0(Clone)+HatPrefab0(Clone)", wornOn("MainScreen"));
		gui.initHero(Scene.find("HeroPrefab2"), Scene.find("HatPrefab3"));
		// A second initHero with the same prefabs must still leave a single hero clone wearing one
		// hat on each screen.
		gui.initHero(Scene.find("HeroPrefab2"), Scene.find("HatPrefab3"));
		Assert.Equal("HeroPrefab2(Clone)+HatPrefab3(Clone)", wornOn("MainScreen"));
		Assert.Equal("HeroPrefab2(Clone)+HatPrefab3(Clone)", wornOn("ShopScreen"));
		GameObject hat = Scene.find("MainScreen/HeroPrefab2(Clone)/HatPosition/HatPrefab3(Clone)");
		// The hat is put on the UI layer, and its hero clone is scaled to (6, 6, 1).
		Assert.Equal(GameEngine.LAYER_UI, hat.layer);
		Assert.Equal(new Vector3(6, 6, 1), hat.transform.parent.parent.localScale);
		gui.playJump();
		// playJump starts animation 1 on the hero's sprite.
		Assert.Equal(1, get<PackedSprite>("MainScreen/HeroPrefab2(Clone)/Sprite").playingAnim);
	}

	[Fact]
	public void tapAndBlackPanelsFollowTheirCalls()
	{
		gui.showTapPanel();
		Assert.True(shown("TapPanel"));
		gui.tapPanel.Dismiss();
		// A showTapPanel after a Dismiss does not bring the panel back, and a hideTapPanel after a
		// BringIn does not hide it.
		gui.showTapPanel();
		Assert.False(shown("TapPanel"));
		gui.hideTapPanel();
		gui.tapPanel.BringIn();
		gui.hideTapPanel();
		Assert.True(shown("TapPanel"));
		// With these arguments the black panel is still off at 0.2 seconds, on at 0.3 seconds and
		// off again by 0.55 seconds.
		gui.showBlack(0.25f, 0.5f);
		Engine.run(0.2f);
		Assert.False(shown("BlackPanel"));
		Engine.run(0.1f);
		Assert.True(shown("BlackPanel"));
		Engine.run(0.25f);
		Assert.False(shown("BlackPanel"));
	}

	[Fact]
	public void theMainMenuBlinksAndKeepsItsPanels()
	{
		// TapToStart blinks: it is hidden after half a second and shown again after a full second.
		Engine.run(0.5f);
		Assert.False(shown("TapToStart"));
		Engine.run(0.5f);
		Assert.True(shown("TapToStart"));
		MainScreen main = get<MainScreen>("MainScreen");
		// init(true, true) shows both the remove-ads and rate buttons, and they survive a trip to
		// the shop and back.
		main.init(true, true);
		gui.showState(ScreenType.SHOP);
		gui.showState(ScreenType.MAIN);
		Assert.True(shown("RemoveAds") && shown("RateApp"));
		// setRated plus hideRemoveAds hide both buttons. showRateGame(true) and
		// showInAppsButtons(false, true) bring them back, and hiding and showing the main screen
		// keeps them.
		main.setRated();
		gui.hideRemoveAds();
		Assert.False(shown("RemoveAds") || shown("RateApp"));
		main.showRateGame(true);
		gui.showInAppsButtons(false, true);
		Assert.True(shown("RemoveAds") && shown("RateApp"));
		main.hide();
		main.show();
		Assert.True(shown("RemoveAds") && shown("RateApp"));
		main.setNoRemoveAds();
		main.showRateGame(false);
		Assert.False(shown("RemoveAds") || shown("RateApp"));
	}

	[Fact]
	public void optionsPauseAndSwitches()
	{
		gui.showOptions();
		gui.showPause();
		Assert.True(gui.optionsOpened() && shown("Options") && shown("Pause"));
		gui.hideOptions();
		gui.hidePause();
		Assert.False(gui.optionsOpened() || shown("Pause"));
		SwitchButton sound = get<SwitchButton>("Sound");
		bool told = true;
		// The callback given to init receives each new switch value, so told follows handleOff and
		// handleOn.
		sound.init(true, flag => told = flag);
		Assert.True(sound.onButton.activeSelf && !sound.offButton.activeSelf);
		sound.handleOff();
		Assert.False(told || sound.onButton.activeSelf || !sound.offButton.activeSelf);
		sound.handleOn();
		Assert.True(told && sound.onButton.activeSelf);
	}

	[Fact]
	public void theTutorialStepsThroughItsHintsAndStartsOver()
	{
		gui.showState(ScreenType.IN_GAME);
		Engine.frame();
		InGameScreen inGame = get<InGameScreen>("InGameScreen");
		// At 0.3 seconds the click button is ACTIVE with the mask below centre. At 0.6 seconds the
		// button is NORMAL, Cross0 and Hint1 show and the mask sits at x 0. By 1.8 seconds Cross2
		// shows. At 2.4 seconds the cycle has started over, with Cross0 and Hint1 hidden.
		inGame.showTutorial();
		Assert.True(shown("Lines") && shown("Hint0"));
		Assert.False(shown("Hint1") || shown("Cross0"));
		Engine.run(0.3f);
		Assert.Equal(UIButton.CONTROL_STATE.ACTIVE, inGame.clickButton.controlState);
		Assert.InRange(inGame.maskObject.localPosition.y, -1.9f, -0.1f);
		Engine.run(0.3f);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, inGame.clickButton.controlState);
		Assert.True(shown("Cross0") && shown("Hint1"));
		Assert.Equal(0, inGame.maskObject.localPosition.x);
		Engine.run(1.2f);
		Assert.True(shown("Cross2"));
		Engine.run(0.6f);
		Assert.False(shown("Cross0") || shown("Hint1"));
		inGame.hideTutorial();
		Assert.False(shown("Lines"));
	}

	[Fact]
	public void theStarsPanelListsThePacksWithOrWithoutTheVideo()
	{
		// The video flag alone decides whether ByVideo shows. Pack1 lists 300 stars at $1.99.
		gui.showMoreStarsPanel(true);
		Assert.True(shown("InApps") && shown("ByVideo") && shown("Products") && shown("Close"));
		Assert.False(shown("Status"));
		gui.showMoreStarsPanel(false);
		Assert.False(shown("ByVideo"));
		Assert.Equal("300 $1.99", text("Pack1/Amount") + " " + text("Pack1/Price"));
		// A status shown with false hides the products and the close button and writes the
		// message.
		gui.showPurchaseStatus("Wait", false);
		Assert.True(shown("Status") && !shown("Products") && !shown("Close"));
		Assert.Equal("Wait", text("StatusLabel"));
		gui.hideStarsPanel();
		Assert.False(shown("InApps"));
	}

	[Fact]
	public void aPurchaseAddsStarsOnlyWhenPaid()
	{
		gui.showMoreStarsPanel(false);
		// Without payNextForTest the purchase fails and stars stay at 150. With it, Pack1 adds
		// 300, making 450, and the shop label and status follow.
		get<InAppProductUI>("Pack1").handleBuyProduct();
		Assert.True(shown("Status") && shown("Close"));
		Assert.Equal("Purchase failed", text("StatusLabel"));
		Assert.Equal(150, engine.stars);
		Billing.payNextForTest();
		get<InAppProductUI>("Pack1").handleBuyProduct();
		Assert.Equal(450, engine.stars);
		Assert.Equal("450", text("ShopStars"));
		Assert.Equal("Thank you!", text("StatusLabel"));
	}
}

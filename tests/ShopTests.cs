/*
 * Tests the shop's hero strip and hat grid: tab switching, dragging and arrow scrolling, focus,
 * selection, the grid's page layout, dots and arrows, and unlocking with stars. The constructor
 * opens the shop and runs a frame, so every test starts there. drag feeds two mouse positions at
 * height 240, one frame each. lift releases the button and lets 0.3 seconds pass so the strip can
 * settle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	public ShopTests()
	{
		gui.showState(ScreenType.SHOP);
		Engine.frame();
	}

	static float x(string path) => Scene.find(path).transform.localPosition.x;

	/// <summary>
	/// The index of the holder's active state object is cast to GridItemState, so stateObjects must
	/// be ordered like the enum. If none is active, the index is -1.
	/// </summary>
	static GridItemState state(string hat) => (GridItemState)System.Array.FindIndex(holder<ItemsGridObject>(hat).stateObjects, o => o.activeSelf);

	/// <summary>
	/// Lists each dot as Current or Normal, in child order.
	/// </summary>
	static string dots() => string.Join(" ", Scene.find("Dots").transform.Cast<Transform>().Select(dot => dot.GetComponent<Dot>().current.activeSelf ? "Current" : "Normal"));

	static void drag(float fromX, float toX)
	{
		Engine.mouse(true, fromX, 240);
		Engine.frame();
		Engine.mouse(true, toX, 240);
		Engine.frame();
	}

	static void lift()
	{
		Engine.mouse(false, 0, 240);
		Engine.run(0.3f);
	}

	[Fact]
	public void aTabShowsOnlyItsContent()
	{
		Assert.True(shown("Heroes") && shown("HeroesTab/On") && shown("HatsTab/Off"));
		get<TabSwitch>("HatsTab").setTab();
		Assert.True(shown("Hats") && shown("HatsTab/On") && shown("HeroesTab/Off"));
		Assert.False(shown("Heroes") || shown("HatsTab/Off") || shown("HeroesTab/On"));
		engine.shopScreen.showGetMoreMoney(false);
		Assert.False(shown("GetMore"));
	}

	[Fact]
	public void theStripScrollsFocusesAndSelects()
	{
		// Heroes sit 1.5 apart, with Hero2 at x 3. After 0.3 seconds the focused hero is scaled to
		// 1.8.
		Assert.Equal(3, holder<ShopUIObject>("Hero2").transform.localPosition.x);
		Assert.Equal("Hero0", get<ScrollableShopTab>("Heroes").selectedTick.parent.name);
		Engine.run(0.3f);
		Assert.Equal(new Vector3(1.8f, 1.8f, 1), Scene.find("Hero0").transform.localScale);
		// A 48-pixel drag to the left focuses Hero1 before release. On lift the container snaps to
		// -1.5, one spacing over.
		drag(400, 352);
		Assert.Equal("Hero1", heroes.getFocusedItem().name);
		lift();
		Assert.Equal(-1.5f, x("Heroes/Container"));
		// A 0.4-pixel move leaves the container where it was.
		drag(400, 400.4f);
		Assert.Equal(-1.5f, x("Heroes/Container"));
		lift();
		Assert.Equal(1.8f, Scene.find("Hero1").transform.localScale.x);
		// Focusing the locked Hero2 shows ItemData and plays the engine's sound, and scrolling
		// back to Hero1 hides it.
		heroes.scrollRight();
		Assert.Equal("Hero2", heroes.getFocusedItem().name);
		Assert.True(shown("ItemData"));
		Assert.True(engine.GetComponent<AudioSource>().isPlaying);
		heroes.scrollLeft();
		Assert.False(shown("ItemData"));
		// Selecting Hero1 moves the tick and swaps the main screen's hero while keeping the hat.
		// It also stores id 1 in selectedItems[0].
		holder<ShopUIObject>("Hero1").performSelect();
		Assert.Equal("Hero1", heroes.selectedTick.parent.name);
		Assert.Equal("HeroPrefab1(Clone)+HatPrefab0(Clone)", wornOn("MainScreen"));
		Assert.Equal(1, engine.selectedItems[0]);
	}

	[Fact]
	public void aDragStopsAtBothEndsOfTheStrip()
	{
		// Drags past either end are clamped: 0 at Hero0, and -4.5 (three spacings of 1.5) at
		// Hero3.
		drag(400, 500);
		Assert.Equal(0, x("Heroes/Container"));
		Assert.Equal("Hero0", heroes.getFocusedItem().name);
		lift();
		drag(400, 100);
		Assert.Equal(-4.5f, x("Heroes/Container"));
		Assert.Equal("Hero3", heroes.getFocusedItem().name);
	}

	[Fact]
	public void theGridLaysOutPagesAndSelectsTappedItems()
	{
		get<TabSwitch>("HatsTab").setTab();
		ItemsGridObject hat9 = holder<ItemsGridObject>("Hat9");
		// Hat9 is in column 3, page 1, row 0, at local position (2, 1, 0). Hat4 sits at the
		// origin.
		Assert.Equal("3 1 0", hat9.getColumn() + " " + hat9.getPage() + " " + hat9.getRow());
		Assert.Equal(new Vector3(2, 1, 0), hat9.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), holder<ItemsGridObject>("Hat4").transform.localPosition);
		// Hat0 starts selected and Hat4 locked. Tapping Hat1 moves the selection and the worn hat.
		// Tapping the locked Hat4 marks it LOCKED_SELECTED and opens ItemData but leaves the worn
		// hat alone.
		Assert.Equal(GridItemState.UNLOCKED_SELECTED, state("Hat0"));
		Assert.Equal(GridItemState.LOCKED, state("Hat4"));
		holder<ItemsGridObject>("Hat1").handleSelected();
		Assert.Equal(GridItemState.UNLOCKED, state("Hat0"));
		Assert.Equal(GridItemState.UNLOCKED_SELECTED, state("Hat1"));
		Assert.Equal("HeroPrefab0(Clone)+HatPrefab1(Clone)", wornOn("ShopScreen"));
		holder<ItemsGridObject>("Hat4").handleSelected();
		Assert.Equal(GridItemState.LOCKED_SELECTED, state("Hat4"));
		Assert.True(shown("ItemData"));
		Assert.Equal("HeroPrefab0(Clone)+HatPrefab1(Clone)", wornOn("ShopScreen"));
	}

	[Fact]
	public void gridArrowsMoveByColumnsWithDotsAndArrowsAtBothEnds()
	{
		get<TabSwitch>("HatsTab").setTab();
		// On the first page only the right arrow shows. Reaching Hat6 flips the dots and arrows,
		// and after 0.3 seconds the container rests at -1.
		Assert.Equal("Current Normal", dots());
		Assert.True(shown("RightArrow"));
		Assert.False(shown("LeftArrow"));
		ScrollableShopTab strip = hats;
		strip.scrollRight();
		Assert.Equal("Hat3", hats.getFocusedItem().name);
		hats.scrollRight();
		hats.scrollRight();
		Assert.Equal("Hat6", hats.getFocusedItem().name);
		Assert.Equal("Normal Current", dots());
		Assert.True(shown("LeftArrow"));
		Assert.False(shown("RightArrow"));
		Engine.run(0.3f);
		Assert.Equal(-1, x("Hats/Container"));
		strip.scrollLeft();
		strip.scrollLeft();
		Assert.Equal("Hat3", hats.getFocusedItem().name);
		Assert.Equal("Current Normal", dots());
		Assert.False(shown("LeftArrow"));
		// A long drag pulls the container to -3 while held. After release Hat9 is focused on the
		// last page.
		drag(400, 0);
		Assert.Equal(-3, x("Hats/Container"));
		lift();
		Assert.Equal("Hat9", hats.getFocusedItem().name);
		Assert.Equal("Normal Current", dots());
		Assert.False(shown("RightArrow"));
	}

	[Fact]
	public void unlockingSpendsStarsWhenThereAreEnough()
	{
		get<TabSwitch>("HatsTab").setTab();
		holder<ItemsGridObject>("Hat4").handleSelected();
		// Hat4's offer reads 50 stars with 400 on the score label. Unlocking spends 50 of the 150,
		// leaving 100, and both selects and wears the hat.
		Assert.Equal("50 400", text("StarsValue") + " " + text("ScoreLabel"));
		Assert.Equal(-0.275f, Scene.find("StarsRow").transform.localPosition.x, 5);
		engine.shopScreen.itemData.handleUnlock();
		Assert.Equal(100, engine.stars);
		Assert.Equal("100", text("MainStars"));
		Assert.True(shown("Hat4/Unlocked"));
		Assert.Equal(GridItemState.UNLOCKED_SELECTED, state("Hat4"));
		Assert.Equal("HeroPrefab0(Clone)+HatPrefab4(Clone)", wornOn("MainScreen"));
		Assert.False(shown("ItemData"));
		heroes.scrollRight();
		heroes.scrollRight();
		// With 100 stars left, unlocking Hero2 spends nothing and opens the in-app panel instead.
		engine.shopScreen.itemData.handleUnlock();
		Assert.Equal(100, engine.stars);
		Assert.False(shown("Hero2/Unlocked"));
		Assert.True(shown("InApps"));
	}

	[Fact]
	public void lookupsFindItemsAndPrefabsById()
	{
		Assert.Contains(heroes.getRandomPrefab(new List<int> { 1, 3 }).name, new[] { "HeroPrefab1", "HeroPrefab3" });
		Assert.Equal("HeroPrefab2", heroes.getPrefab(2).name);
		Assert.Equal("HeroPrefab3", heroes.getPlayerPrefabById(3).name);
		Assert.Equal("Hero2", heroes.getItemById(2).name);
		Assert.True(heroes.isFirstItem(heroes.items[0]) && heroes.isLastItem(heroes.items[3]) && !heroes.isLastItem(heroes.items[0]));
		// updateUnlocked marks an item unlocked and focuses it. An id added straight to
		// unlockedItems shows only after refresh, which also puts the focus back on Hero0.
		heroes.updateUnlocked(2);
		Assert.True(shown("Hero2/Unlocked"));
		Assert.Equal("Hero2", heroes.getFocusedItem().name);
		engine.unlockedItems.Add(3);
		heroes.refresh();
		Assert.True(shown("Hero3/Unlocked"));
		Assert.Equal("Hero0", heroes.getFocusedItem().name);
	}
}

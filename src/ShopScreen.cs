using UnityEngine;

public class ShopScreen : GameScreen {

	// Indexed by ItemType.
	public TabSwitch[] tabs;

	// The unlock offer.
	public ItemDataUI itemData;

	public GameObject getMoreMoney;

	protected GameEngine gameEngine;

	public void init(GameEngine gameE)
	{
		gameEngine = gameE;
		// tabs and selectedItems are both indexed by ItemType, so selectedItems needs at least as
		// many entries as tabs.
		for (int i=0;i<tabs.Length;i++)
		{
			tabs[i].init (this, gameE, gameE.selectedItems[i]);
		}
		// The first tab is the one shown after init.
		switchTab (0);
	}

	public void switchTab(int index)
	{
		for (int i=0;i<tabs.Length;i++)
		{
			tabs[i].setActive (i == index);
		}
	}

	public void showGetMoreMoney(bool flag)
	{
		getMoreMoney.SetActive (flag);
	}

	/// <summary>
	/// A tapped unlocked item of a strip: its tab selects the focused item.
	/// </summary>
	public void selectItem(ShopItem item)
	{
		tabs[(int)item.itemType].setFocusedSelected ();
		gameEngine.notifySelectedItem (item);
	}

	public void handleSelected(ItemsGridObject gridObject)
	{
		tabs[(int)gridObject.getItem ().itemType].shopTab.selectItem (gridObject);
	}

	public void tryUnlockingItem(ShopItem item)
	{
		itemData.setData (item.starsToUnlock, item.scoreToUnlock, this, item);
		itemData.GetComponent<UIPanel> ().BringIn ();
	}

	public void handleUnlock(ShopItem item)
	{
		// Exactly enough stars is enough and leaves zero.
		if (gameEngine.stars >= item.starsToUnlock)
		{
			gameEngine.stars -= item.starsToUnlock;
			gameEngine.unlockedItems.Add (item.itemId);
			gameEngine.guiController.updateTotalStars (gameEngine.stars);
			tabs[(int)item.itemType].shopTab.unlockItem (item);
			itemData.hide ();
		}
		else
		{
			// With too few stars, the stars panel opens without the video offer.
			gameEngine.guiController.showMoreStarsPanel (false);
		}
	}
}

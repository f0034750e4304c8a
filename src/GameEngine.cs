using System.Collections.Generic;
using UnityEngine;

public class GameEngine : MonoBehaviour {

	public const int LAYER_UI = 5;

	public GUIController guiController;

	public ShopScreen shopScreen;

	public int stars;

	// The selected item's id, indexed by ItemType.
	public int[] selectedItems;

	public List<int> unlockedItems;

	// The star packs' store ids, price texts and stars, indexed by InAppProduct.
	public string[] productIds;
	public string[] productPrices;
	public int[] productStars;

	public AudioClip clickClip;

	protected AudioSource audioSource;

	/// <summary>
	/// Needs an AudioSource on the same object. The shop tabs are set up before initHero, because
	/// getSelectedPrefab reads their prefabs.
	/// </summary>
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		audioSource.clip = clickClip;
		shopScreen.init (this);
		guiController.initHero (getSelectedPrefab (ItemType.PLAYER), getSelectedPrefab (ItemType.HAT));
		guiController.updateTotalStars (stars);
		// Star counts go as text, in the same InAppProduct order as the ids and prices.
		guiController.showProductPrices (productIds, System.Array.ConvertAll (productStars, s => string.Empty + s), productPrices, this);
		guiController.showState (ScreenType.MAIN);
	}

	protected GameObject getSelectedPrefab(ItemType type)
	{
		// selectedItems holds an item id, not an index, and the tab's getPrefab takes that id.
		return shopScreen.tabs [(int)type].shopTab.getPrefab (selectedItems [(int)type]);
	}

	/// <summary>
	/// Recurses through every child, active or not.
	/// </summary>
	public static void SetLayerRecursively(GameObject obj, int layer)
	{
		obj.layer = layer;
		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively (child.gameObject, layer);
		}
	}

	public bool isItemUnlocked(ShopItem item)
	{
		return unlockedItems.Contains (item.itemId);
	}

	/// <summary>
	/// The unlock offer follows the focus: shown for a locked item, dismissed for an unlocked one.
	/// </summary>
	public void notifyFocusedItem(ShopItem item)
	{
		if (isItemUnlocked (item))
		{
			shopScreen.itemData.hide ();
		}
		else
		{
			shopScreen.tryUnlockingItem (item);
		}
	}

	public void notifySelectedItem(ShopItem item)
	{
		// Selecting a locked item changes nothing.
		if (isItemUnlocked (item))
		{
			selectedItems [(int)item.itemType] = item.itemId;
			guiController.initHero (getSelectedPrefab (ItemType.PLAYER), getSelectedPrefab (ItemType.HAT));
		}
	}

	public void playClick()
	{
		audioSource.Play ();
	}

	public void performBuyProduct(string productId, InAppProduct product)
	{
		// Stars are added only when Billing.purchase returns true.
		if (Billing.purchase (productId))
		{
			stars += productStars [(int)product];
			guiController.updateTotalStars (stars);
			guiController.showPurchaseStatus ("Thank you!", true);
		}
		else
		{
			guiController.showPurchaseStatus ("Purchase failed", true);
		}
	}
}

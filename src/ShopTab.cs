/*
 * Base shop tab that keeps the list of shop cells for its items, tracks which cell is focused and
 * which is selected, and reports changes to the game engine. init must run before the other calls.
 * It creates the lists, lets the subclass spawn cells and scroll to the current item, then focuses
 * and selects that cell. Subclasses supply the layout through spawnInitialItems and
 * scrollToItemById; the base version of the latter returns null, so nothing is focused.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopTab : MonoBehaviour 
{
	public ShopItem[] 				items;
	protected List<ShopUIObject>	shopItems;	
	
	public GameObject 				itemDataPrefab;
	
	public Transform				firstItemPosition;
	public Transform				nextItemPosition;

	protected GameEngine			gameEngine;
	
	public Camera					guiCamera;
	protected Vector3				pressPos;
	protected Vector3				touchPos;
	
	protected ShopScreen			shopScreen;
	
	protected ShopUIObject			focusedElement;
	protected int					currentItemId;
	
	protected List<int>				ids;
	
	protected ShopUIObject			selectedItem;

	protected Vector3				initialScrollingPosition;

	public void init(GameEngine gameE,int currentItem,ShopScreen shopScr)
	{
		initialScrollingPosition = transform.position;
		
		shopScreen = shopScr;
		gameEngine = gameE;
		currentItemId = currentItem;
		shopItems = new List<ShopUIObject>();		
		ids = new List<int>();

		spawnInitialItems(currentItemId);
		// This can be null, for instance with the base scrollToItemById, hence the check below.
		focusedElement = scrollToItemById(currentItemId);
		
		if(focusedElement!=null)
		{
			focusedElement.setFocus(true);
		}
		
		updateSelected(focusedElement);
	}
	
	public bool isFirstItem(ShopItem it)
	{
		// Compares against the items array order, not the on-screen position.
		return it==items[0];	
	}
	
	public bool isLastItem(ShopItem it)
	{
		return it==items[items.Length-1];
	}
	
	protected virtual void updateSelected(ShopUIObject obj)
	{
		selectedItem = obj;
		for(int i=0;i<shopItems.Count;i++)
		{
			// Each cell is told whether it is the one selected, so at most one shows as selected
			// and none does when obj is null.
			shopItems[i].setSelected(obj==shopItems[i]);
		}
	}
	
	public ShopItem getSelectedItem()
	{
		return selectedItem.getItem();
	}
	
	public void selectItem(ShopUIObject obj)
	{
		updateSelected(obj);
		focusItem(obj);
		// currentItemId is what focusCurrent and getSelectedItemId use later.
		currentItemId = obj.getItemId();
		gameEngine.notifySelectedItem(obj.getItem());
	}
	
	public GameObject getPrefab(int id)
	{
		for(int i=0;i<shopItems.Count;i++)
		{
			if(shopItems[i].getItem().itemId==id)
			{
				return shopItems[i].getItem().playerPrefab;
			}
		}
		
		return null;
	}
	
	public GameObject getRandomPrefab(List<int> ids)
	{
		List<GameObject> prefs = new List<GameObject>();
	
		for(int i=0;i<shopItems.Count;i++)
		{
			if(ids.Contains(shopItems[i].getItem().itemId))
			{
				prefs.Add(shopItems[i].getItem().playerPrefab);
			}
		}

		Debug.Log("Randoming from: "+prefs.Count);
		// Random.value can return 1, so the index wraps to stay inside prefs. This throws if no
		// ids match.
		int rand = (int)(Random.value*prefs.Count)%prefs.Count;
		return prefs[rand];
	}
	
	protected virtual ShopUIObject scrollToItemById(int i)
	{
		return null;
	}
	
	public int getSelectedItemId()
	{
		return currentItemId;
	}
	
	public void setFocusedSelected()
	{
		// Makes the focused cell the selected one without notifying gameEngine, unlike selectItem.
		currentItemId = focusedElement.getItem().itemId;
		updateSelected(focusedElement);
	}
	
	public virtual void unlockItem(ShopItem item)
	{
		for(int i=0;i<shopItems.Count;i++)
		{
			if(shopItems[i].getItem() == item)
			{
				// Every cell holding this item is unlocked immediately and given focus.
				shopItems[i].setUnlocked(true,true);
			}
		}
	}
	
	public void refresh()
	{
		for(int i=0;i<shopItems.Count;i++)
		{
			// Relocks or unlocks each cell from the engine's current unlock state, then returns
			// focus to currentItemId.
			shopItems[i].refresh(!gameEngine.isItemUnlocked(shopItems[i].getItem()));
		}
		
		focusCurrent();
	}
	
	public void focusCurrent()
	{
		ShopUIObject toFocus = scrollToItemById(currentItemId);
		focusItem(toFocus);	
	}
	
	protected void focusItem(ShopUIObject toFocus)
	{
		// focusedElement must already be set, because the old element is unfocused before the
		// swap.
		if(focusedElement!=toFocus)
		{
			focusedElement.setFocus(false);
			focusedElement = toFocus;
			focusedElement.setFocus(true);
			
			gameEngine.notifyFocusedItem(focusedElement.getItem());
		}
	}
	
	public ShopItem getFocusedItem()
	{
		if(focusedElement!=null)
		{
			return focusedElement.getItem();
		}
		else 
		{
			return null;
		}
	}
	
	protected virtual void spawnInitialItems(int currentItemId)
	{
	}
}

/*
 * Shop cell that takes ownership of a ShopItem's transform, places it at modelLocation and mirrors
 * its locked state. performSelect sends an unlocked item to the shop screen for selection and a
 * locked one for an unlock attempt. setSelected does nothing here and is overridden by grid cells.
 */
using UnityEngine;

public class ShopUIObject : MonoBehaviour 
{
	//based on the object size
	public Transform	modelLocation;

	protected bool locked;
	
	protected ShopItem item;
	protected ShopScreen shopScreen;
	
	public virtual void init(ShopItem shopItem,bool isLocked,bool current,ShopScreen sh)
	{
		locked = isLocked;
		shopScreen = sh;
		item = shopItem;
		// Reparenting makes the item move with this cell when the tab scrolls.
		item.transform.parent = transform;
		item.transform.localPosition = modelLocation.localPosition;
		
		item.setLocked(isLocked,sh);
	}
	
	public ShopItem getItem()
	{
		return item;
	}
	
	public bool isUnlocked()
	{
		return !locked;
	}
	
	public void refresh(bool isLocked)
	{
		locked = isLocked;
		item.setLocked(isLocked,shopScreen);
	}
	
	public virtual void setUnlocked(bool focus=true, bool immediate=false)
	{
		locked = false;
		item.setLocked(false,shopScreen);
		// Unlocking also sets the item's focus from the focus argument.
		item.setFocus(focus);
	}
	
	public int getItemId()
	{
		return item.itemId;
	}
	
	public ShopItem getSurfer()
	{
		return item;
	}
		
	public virtual void setFocus(bool focus)
	{
		item.setFocus(focus);
	}
	
	public virtual void setSelected(bool current)
	{
	}
	
	public void performSelect()
	{
		if(!locked)
		{
			shopScreen.selectItem(item);	
		}
		else 
		{
			shopScreen.tryUnlockingItem(item);
		}
	}
}

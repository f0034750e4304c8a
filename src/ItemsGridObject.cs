/*
 * Grid cell for the shop that remembers its row, global column and page, and shows one of several
 * state objects for the locked, unlocked and selected combinations. setSelected derives a
 * GridItemState from the locked flag and the selection. setState then activates the stateObjects
 * entry whose index equals that enum value and deactivates the rest. init and setUnlocked both
 * refresh this state after the base class has updated locked.
 */
using UnityEngine;

public class ItemsGridObject : ShopUIObject 
{
	protected GridItemState			currentState;
	public GameObject[]				stateObjects;
	
	protected int					row=0;
	protected int					column=0;
	protected int 					page=0;
	
	public void setLocation(int r,int c,int p)
	{
		row = r;
		column = c;
		page = p;
	}
	
	public int getPage()
	{
		return page;
	}
	
	public int getRow()
	{
		return row;
	}
	
	public int getColumn()
	{
		return column;
	}
	
	
	public override void init(ShopItem shopItem, bool isLocked,bool current,ShopScreen sh)
	{
		base.init(shopItem,isLocked,current,sh);
		
		setSelected(current);
	}
	
	protected void setState(GridItemState st)
	{
		currentState = st;
		// stateObjects must be ordered like GridItemState, because the enum's integer value picks
		// the entry to show.
		for(int i=0;i<stateObjects.Length;i++)
		{			
			if(i==(int)currentState)
			{
				if(!stateObjects[i].activeInHierarchy)
				{
					stateObjects[i].SetActive(true);
				}
			}	
			else 
			{	
				if(stateObjects[i].activeInHierarchy)
				{
					stateObjects[i].SetActive(false);
				}
			}
		}
	}
	
	public override void setUnlocked(bool focus=true,bool immediate = false)
	{
		base.setUnlocked(focus,immediate);
		// The cell counts as selected exactly when it is given focus here.
		setSelected(focus);
		
	}
	
	public override void setSelected(bool current)
	{
		// A locked cell that is not selected keeps LOCKED.
		GridItemState newSt = GridItemState.LOCKED;
		
		if(!locked)
		{
			if(current)
			{
				newSt = GridItemState.UNLOCKED_SELECTED;
			}
			else 
			{
				newSt = GridItemState.UNLOCKED;
			}
		}
		else 
		{	
			if(current)
			{
				newSt = GridItemState.LOCKED_SELECTED;
			}
		}
			
		setState(newSt);
		
	}
	
	public void handleSelected()
	{
		shopScreen.handleSelected(this);
	}
}

/*
 * Single-row shop tab that places items side by side inside scrollingContainer and lets the player
 * drag or step through them. Each frame, Update runs handleSwipe and then handleAlign. handleSwipe
 * drags the container within minX..maxX and refocuses the item nearest scrollingStart; handleAlign
 * lerps the container toward destAlignPos, which scrollToObject sets. Releasing a drag calls
 * align, which snaps the focused item into place.
 */
using UnityEngine;

public class ScrollableShopTab : ShopTab 
{
	protected bool					canShowGetMore;
	
	public Transform				scrollingContainer;
	
	protected bool					scrolling = false;
	protected float					xdel;
	protected float					minX;
	protected float					maxX;
	protected float					xpos;
	protected float 				startpos;
	
	protected Vector3				startAlignPos;
	protected Vector3				destAlignPos;
	protected bool					aligning = false;
	protected float					alignTime;
	protected float					curAlignSpeed;
	
	public Transform				scrollingStart;

	public Transform				selectedTick;
	public Vector3					selectedScale = new Vector3(0.55f,0.55f,1.0f);
	public Vector3					selectedPosition = new Vector3(0.565f,0.774f,-0.3f);
	
	/// <summary>
	/// minScrollDelta is how far, in world x, a press must move before it becomes a drag.
	/// scrollFactor multiplies the finger's travel, so a 0.5 drag moves the container 1.0.
	/// </summary>
	protected float 				minScrollDelta = 0.01f;
	protected float 				scrollFactor=2.0f;
	/// <summary>
	/// Target slide speed in units per second, used by scrollToObject.
	/// </summary>
	protected float					alignSpeed = 30.0f;
	
	/// <summary>
	/// Linear search over items that returns the first match's prefab, or null.
	/// </summary>
	public GameObject getPlayerPrefabById(int itemId)
	{
		for(int i=0;i<items.Length;i++)
		{
			if(items[i].itemId==itemId)
			{
				return items[i].playerPrefab;
			}
		}
		
		return null;
	}
				
	public void updateUnlocked(int itemId)
	{
		for(int i=0;i<shopItems.Count;i++)
		{
			if(shopItems[i].getItemId()==itemId)
			{
				// Unlocks the first cell with this id without the immediate flag, then slides to
				// it and focuses it.
				shopItems[i].setUnlocked(true,false);
				scrollToObject(shopItems[i]);
				focusItem(shopItems[i]);
				break;
			}
		}
	}
	
	protected override void spawnInitialItems(int currentItemId)
	{
		Vector3 pos = firstItemPosition.localPosition;
		
		// Each item sits one delta further along than the previous one.
		Vector3 delta = nextItemPosition.localPosition-pos;
		
		for(int i=0;i<items.Length;i++)
		{
			GameObject itemObject = (GameObject)Object.Instantiate(itemDataPrefab,pos,Quaternion.identity);
			itemObject.transform.parent = scrollingContainer;
			itemObject.transform.localPosition = pos;
			
			pos+=delta;
			
			ShopUIObject uiObject = itemObject.GetComponent<ShopUIObject>();
			uiObject.init(items[i],!gameEngine.isItemUnlocked(items[i]),currentItemId==items[i].itemId,shopScreen);	
			
			shopItems.Add(uiObject);
			ids.Add(items[i].itemId);
		}
		
		// The range runs from the starting x down to the point where the last item reaches that x.
		// With a start of 0 and the last item at local x 8, the range is -8..0.
		maxX = scrollingContainer.localPosition.x;
		minX = scrollingContainer.localPosition.x - shopItems[shopItems.Count-1].transform.localPosition.x;
	}
	
	public ShopItem getItemById(int itemId)
	{
		for(int i=0;i<items.Length;i++)
		{
			if(items[i].itemId==itemId)
			{
				return items[i];
			}
		}
		
		return null;
	}
	
	protected ShopUIObject getUIObject(int itemId)
	{
		for(int i=0;i<shopItems.Count;i++)
		{
			if(shopItems[i].getItemId()==itemId)
			{
				return shopItems[i];
			}
		}
		
		return null;
	}
	
	protected void handleSwipe()
	{
		if(shopScreen.isVisible())
		{
			if(Input.GetMouseButtonDown(0))
			{
				//press pos is the point where / the finger is pressed
				pressPos = guiCamera.ScreenToWorldPoint(Input.mousePosition);
				//be aware - it should work :) (depending that the coords for object are local ie. object is relative to the main container)
				startpos = scrollingContainer.transform.localPosition.x;
				// A new touch cancels any alignment still in progress and starts no drag yet.
				aligning = false;
				// The drag flag is cleared so a plain tap does not move the container.
				scrolling = false;
			}
			else if(Input.GetMouseButton(0))
			{
				//tipos ie. current pos where the finger is moved
				touchPos = guiCamera.ScreenToWorldPoint(Input.mousePosition);			
				// Once past minScrollDelta, the drag stays active until the next press, even if
				// the finger moves back.
				if(scrolling || Mathf.Abs(touchPos.x-pressPos.x)>minScrollDelta)
				{
					scrolling = true;
				 	xdel = touchPos.x-pressPos.x;
				 	
				 	// Position comes from the press start rather than the last frame. A start of 0
				 	// and a finger move of 0.3 give 0.6 before clamping.
				 	xpos = startpos + scrollFactor*xdel;
				 	if(xpos<minX)
				 	{
						xpos=minX;
					}
					else if(xpos>maxX)
					{
						xpos=maxX;
					}
	
					scrollingContainer.transform.localPosition = new Vector3(xpos,scrollingContainer.transform.localPosition.y,scrollingContainer.transform.localPosition.z);
					
					// Refocuses during the drag so focus follows the item under scrollingStart.
					checkFocus();
				}
			}
			//it supposed to say whether the mouse was up
			else if(Input.GetMouseButtonUp(0))
			{
				// Releasing, even after a tap, snaps to whichever item is now nearest
				// scrollingStart.
				align();
			}
		}	
	}
	
	public virtual void scrollLeft()
	{
		// IndexOf returns -1 if focusedElement is not in the list, and then no move happens.
		int selectedIndex = shopItems.IndexOf(focusedElement);	
		
		if(selectedIndex>0)
		{
			ShopUIObject newFocused = shopItems[selectedIndex-1];
			
			if(focusedElement!=newFocused)
			{
				focusedElement.setFocus(false);
				focusedElement= newFocused;
				focusedElement.setFocus(true);
				gameEngine.notifyFocusedItem(focusedElement.getItem());
			}
			
			scrollToObject(newFocused);
		}
		
		gameEngine.playClick();
	}
	
	protected override void updateSelected(ShopUIObject obj)
	{
		base.updateSelected(obj);
		
		if(selectedTick!=null)
		{
			// The tick is reparented to the selected item's model so it moves and scales with it.
			// Position and scale are set afterwards in the new parent's space.
			selectedTick.transform.parent = obj.getItem().transform;
			selectedTick.localPosition = selectedPosition;
			selectedTick.localScale = selectedScale;
		}
	}
	
	public virtual void scrollRight()
	{
		int selectedIndex = shopItems.IndexOf(focusedElement);	
		
		if(selectedIndex>-1 && selectedIndex<shopItems.Count-1)
		{
			ShopUIObject newFocused = shopItems[selectedIndex+1];
			
			if(focusedElement!=newFocused)
			{
				focusedElement.setFocus(false);
				focusedElement= newFocused;
				focusedElement.setFocus(true);
				gameEngine.notifyFocusedItem(focusedElement.getItem());
			}
			
			scrollToObject(newFocused);
		}

		gameEngine.playClick();
	}
		
	protected void align()
	{
		// checkFocus runs first so the slide targets the item nearest scrollingStart after the
		// drag.
		checkFocus();
		scrollToObject(focusedElement);
	}
	
	protected override ShopUIObject scrollToItemById(int itemId)
	{
		// The id must belong to a spawned cell, because scrollToObject reads the returned object's
		// position.
		ShopUIObject uiObject = getUIObject(itemId);
		scrollToObject(uiObject);
		
		return uiObject;
	}
		
	protected virtual void scrollToObject(ShopUIObject obj)
	{
		// The object's world x, negated, is added to the container's local x, so with an unscaled
		// parent the object ends at world x 0.
		float delta = -obj.transform.position.x;
				
		startAlignPos = scrollingContainer.transform.localPosition;
		destAlignPos = startAlignPos+delta*Vector3.right;
		
		aligning = true;
		alignTime = 0.0f;
		
		float distance = Mathf.Abs(delta);
		// alignTime rises at alignSpeed/distance per second, so a distance of 3 takes 0.1 s. A
		// zero distance skips the division.
		curAlignSpeed = distance!=0?(1.0f/distance)*alignSpeed:alignSpeed;
	}
	
	protected float checkFocus()
	{
		//find the item whose distance from the middle of the screen is the smallest
		//item that is closest to the middle
		ShopUIObject closest = null;
		//check the biggest distance possible - to fing the thing closest to the middle
		float closestXDist = float.MaxValue;
		for(int i=0;i<shopItems.Count;i++)
		{
			// The comparison is strict, so on a tie the earlier item wins.
			if(Mathf.Abs(shopItems[i].transform.position.x-this.scrollingStart.position.x)<closestXDist)
			{
				closestXDist = Mathf.Abs(shopItems[i].transform.position.x-this.scrollingStart.position.x);
				closest = shopItems[i];//check the object 
			}
		}
		
		if(focusedElement!=closest)
		{
			//set previously focused
			focusedElement.setFocus(false);
			focusedElement = closest;
			focusedElement.setFocus(true);
			gameEngine.notifyFocusedItem(focusedElement.getItem());

		}
		// Returns the nearest item's distance from scrollingStart.
		return closestXDist;
	}
	
	void Update()
	{
		// Swipe handling runs first, so a press that clears aligning stops the slide in the same
		// frame.
		handleSwipe();
		handleAlign();
	}
	
	protected void handleAlign()
	{
		if(aligning)
		{
			alignTime+=Time.deltaTime*curAlignSpeed;

			// Lerp clamps alignTime above 1, so the last frame lands exactly on destAlignPos.
			scrollingContainer.localPosition = Vector3.Lerp(startAlignPos,destAlignPos,alignTime);

			if(alignTime>=1.0f)
			{
				aligning = false;
			}
		}
	}
	
	protected void updateItems()
	{
		for(int i=0;i<shopItems.Count;i++)
		{
			if(gameEngine.isItemUnlocked(shopItems[i].getItem()))
			{
				// Unlocked items are redrawn immediately, and only the focused one is given focus.
				shopItems[i].setUnlocked(focusedElement==shopItems[i],true);
			}
		}
	}
}

/*
 * Lays shop items out in pages of pageWidth columns by pageHeight rows and scrolls them one column
 * at a time. spawnInitialItems fills each column top to bottom, starting a new column after
 * pageHeight items and a new page after pageWidth columns. It records each cell's global column,
 * counts the columns, sets the scroll limits and creates the page dots. scrollLeft and scrollRight
 * focus the top item of the neighbouring column. scrollToObject starts a slide that brings that
 * column to scrollingStart, lights its dot and hides the arrow at either end.
 */
using UnityEngine;

public class ScrollableGridTab : ScrollableShopTab 
{
	public int				pageWidth=3;
	public int				pageHeight=3;
	
	//this is only used to measure the distance between two columns
	//item can be placed in arbitrary row
	public Transform		secondRowPos;
	protected Vector3		delta;
	
	public GameObject		dotPrefab;
	public Transform		dotsParent;
	
	public GameObject		leftArrow;
	public GameObject		rightArrow;
		
	protected Dot[]			dots;
	
	private int				totalColumns;
	
	protected override void spawnInitialItems(int currentItemId)
	{		
		Vector3 pos = firstItemPosition.localPosition;		
		// delta is the step between adjacent columns, so column c of page p sits at
		// firstItemPosition + (pageWidth*p + c)*delta.
		delta = nextItemPosition.localPosition-pos;
		
		// posRow is the step from one row to the next within a column.
		Vector3 posRow = secondRowPos.localPosition-firstItemPosition.localPosition;
		
		int row = 0;
		int column = 0;
		int page = 0;		
		
		// Counts columns: one if any items exist, then one more each time a column fills and items
		// remain. For example, 7 items with pageHeight 3 give 3 columns.
		totalColumns = items.Length>0?1:0;
		
		for(int i=0;i<items.Length;i++)
		{	
			GameObject itemObject = (GameObject)Object.Instantiate(itemDataPrefab,pos,Quaternion.identity);
			itemObject.transform.parent = scrollingContainer;
			itemObject.transform.localPosition = pos;
			
			pos+=posRow;
			
			ItemsGridObject gridObject = itemObject.GetComponent<ItemsGridObject>();
			bool unlocked = gameEngine.isItemUnlocked(items[i]);
			gridObject.init(items[i],!unlocked,currentItemId==items[i].itemId,shopScreen);	
			
			shopItems.Add(gridObject);
			
			// Stores a global column, so column 1 on page 2 with pageWidth 3 becomes 7. scrollLeft
			// and scrollRight multiply this value by pageHeight to index shopItems.
			gridObject.setLocation(row,column+page*pageWidth,page);
			ids.Add(items[i].itemId);
			
			row++;
			
			if(row==pageHeight)
			{
			   column++;
				
				// A column filled by the last item opens no new column, so no empty column is
				// counted.
				if(i<items.Length-1)
				{
					totalColumns++;
				}
				
				row = 0;
				// Past the page width the layout starts page+1 at its first column; the offset
				// keeps counting as pageWidth*page.
				if(column<pageWidth)
				{
					pos = firstItemPosition.localPosition+(pageWidth*page+column)*delta;
				}
				else 
				{
					page++;
					pos = firstItemPosition.localPosition+(pageWidth*page)*delta;
					column = 0;
				}
			}
		}
		
		// maxX is the container's starting x, so dragging cannot move it right of where it began.
		maxX = scrollingContainer.localPosition.x;
		
		int pageSize = pageWidth*pageHeight;
		// Finds the first item of the last page. With a 3x3 page, 10 items give pagesCount 1 and
		// start 9, while 9 items give 1 minus 1, so start 0.
		int pagesCount = shopItems.Count/pageSize;
		if((shopItems.Count%pageSize)==0) 
		{
			pagesCount--;
		}
		
		int lastPageStart = pagesCount*pageSize;		
		// minX lets the container shift left by that item's local x plus one column step.
		minX = scrollingContainer.localPosition.x - (shopItems[lastPageStart].transform.localPosition.x + delta.x);
		
		// There are two fewer dots than columns. scrollToObject maps a column to a dot with the
		// same offset.
		createDots(totalColumns-2);
	}
	
	protected void createDots(int dotsl)
	{
		dots = new Dot[dotsl];
		Vector3 dotPos = dotsParent.transform.position;
		// Dots are laid out 0.3 units apart, rightward from dotsParent's world position.
		Vector3 dotDelta = new Vector3(0.3f,0.0f,0.0f);
		for(int i=0;i<dotsl;i++)
		{
			GameObject dot = (GameObject)Object.Instantiate(dotPrefab,dotPos,Quaternion.identity);
			dot.transform.parent = dotsParent;
			dotPos+=dotDelta;
			dots[i] = dot.GetComponent<Dot>();
		}
	}
	
	protected void activateDot(int ind)
	{
		for(int i=0;i<dots.Length;i++)
		{
			dots[i].setCurrent(ind==i);
		}
		
		// The left arrow hides on the first dot and the right arrow on the last, so with a single
		// dot both hide.
		if(ind==0)
		{
			if(leftArrow.activeInHierarchy)
			{
				leftArrow.SetActive(false);
			}
		}
		else 
		{
			if(!leftArrow.activeInHierarchy)
			{
				leftArrow.SetActive(true);
			}
		}
		
		if(ind==dots.Length-1)
		{
			if(rightArrow.activeInHierarchy)
			{
				rightArrow.SetActive(false);
			}
		}
		else 
		{
			if(!rightArrow.activeInHierarchy)
			{
				rightArrow.SetActive(true);
			}
		}
	}
	
	public override void scrollLeft()
	{
		int focusedColumn = ((ItemsGridObject)focusedElement).getColumn();
		
		// Moves stop at column 1 on the left and at totalColumns-2 on the right, the range that
		// maps one to one onto dots.
		if(focusedColumn>1)
		{
			// Focuses the top item of the previous column. With pageHeight 3, column 4 moves to
			// index 9, the first item of column 3; this works because cells were added column by
			// column.
			int index = (focusedColumn-1)*pageHeight;
			ShopUIObject newFocused = shopItems[index];

			if(focusedElement!=newFocused)
			{
				focusedElement.setFocus(false);
				focusedElement= newFocused;
				focusedElement.setFocus(true);
				gameEngine.notifyFocusedItem(focusedElement.getItem());
			}
				
				scrollToObject(newFocused);
		}
			
		// The click plays even when no move happens.
		gameEngine.playClick();
	}
	
	public override void scrollRight()
	{
		int focusedColumn = ((ItemsGridObject)focusedElement).getColumn();
		
		if(focusedColumn<totalColumns-2)
		{
			// Column 2 with pageHeight 3 moves to index 9, the top of column 3.
			int index = (focusedColumn+1)*pageHeight;
			ShopUIObject newFocused = shopItems[index];
		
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
	
	protected override void scrollToObject(ShopUIObject obj)
	{
		// Measured from scrollingStart rather than x 0, so the chosen column lands on that marker.
		float delta = this.scrollingStart.position.x-obj.transform.position.x;
		
		startAlignPos = scrollingContainer.transform.localPosition;
		destAlignPos = startAlignPos+delta*Vector3.right;
		
		// Only the right limit is clamped, so the first columns stop at the starting position.
		if(destAlignPos.x>maxX)
		{
			destAlignPos = new Vector3(maxX,destAlignPos.y,destAlignPos.z);
		}
	
		// Columns 0 and 1 light dot 0, and column c lights dot c-1. The last column,
		// totalColumns-1, also lights the last dot. With 6 columns and 4 dots: 0→0, 1→0, 4→3, 5→3.
		int dotInd = ((ItemsGridObject)obj).getColumn();
		if(dotInd>=1) 
		{
			dotInd--;
		}
		
		if(dotInd==totalColumns-2)
		{
			dotInd--;
		}
				
		activateDot(dotInd);
		
		aligning = true;
		alignTime = 0.0f;
		float distance = Mathf.Abs(delta);
		// Dividing by the distance keeps the slide at about alignSpeed units per second.
		curAlignSpeed = distance!=0?(1.0f/distance)*alignSpeed:alignSpeed;
	}
	
	
	public override void unlockItem(ShopItem item)
	{
		base.unlockItem(item);
		((ItemsGridObject)selectedItem).handleSelected();
	}
}

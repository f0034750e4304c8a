/*
 * Shows an item's star cost and score on a panel and animates the panel's scale when focus
 * changes. setData stores the screen and item, fills both labels, centers the star row and starts
 * the panel unfocused. setFocus records a start and target scale and resets timeFocus, and Update
 * then advances that value to blend between the two. handleUnlock passes the stored item back to
 * the shop screen.
 */
using UnityEngine;

public class ItemDataUI : MonoBehaviour 
{
	public SpriteText		starsValue;
	public PackedSprite		star;
	public Transform		starsObject;
	public SpriteText		scoreLabel;
	
	protected bool			focused=false;
	protected Vector3		destScale;
	protected Vector3		startScale;
	protected ShopScreen	shopScreen;
	protected ShopItem		item;
	
	/// <summary>
	/// Extra gap added to the star row's width before centering.
	/// </summary>
	protected float			xmarg = 0.05f;
		
	protected Vector3 		focusedScale = new Vector3(1.2f,1.2f,1.0f);
	protected Vector3 		unfocusedScale = new Vector3(0.7f,0.7f,1.0f);
	
    /// <summary>
    /// Starts at 1 so Update does not animate until the first setFocus call.
    /// </summary>
    protected float			timeFocus = 1.0f;
	
	protected void positionStars()
	{
		// Centers the star icon plus number: star width 0.3 and text width 0.5 give a total of
		// 0.85, so the row starts at x -0.425.
		float total = star.width+starsValue.TotalWidth+xmarg;
		starsObject.localPosition = new Vector3(-total/2.0f,starsObject.localPosition.y,starsObject.localPosition.z);
	}
	
	public void setData(int stars,int score,ShopScreen shc,ShopItem shopItem)
	{
		shopScreen = shc;
		item = shopItem;
		starsValue.Text = ""+stars;
		scoreLabel.Text = ""+score;
		positionStars();
		
		transform.localScale = unfocusedScale;
	}
	
	public void hide()
	{
		UIPanel panel = GetComponent<UIPanel>();
		panel.Dismiss();
	}
	
	public void handleUnlock()
	{
		shopScreen.handleUnlock(item);
	}
	
	protected void handleScale()
	{
		if(timeFocus<1.0f)
		{
			// A rate of 4 finishes the blend about 0.25 s after a focus change, and Lerp clamps
			// any overshoot past 1.
			timeFocus += Time.deltaTime*4.0f;
			transform.localScale = Vector3.Lerp(startScale,destScale,timeFocus);
		}
	}
	
	public void setFocus(bool foc)
	{
		// Repeating the same focus value is ignored so a running animation is not restarted.
		if(focused!=foc)
		{
			focused = foc;
			timeFocus = 0;
			startScale = transform.localScale;
			if(focused)
			{
				destScale = focusedScale;
			}
			else
			{
				destScale = unfocusedScale;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		handleScale();
	}

	// Use this for initialization
	void Start ()
	{	
	}
}

/*
 * Shop entry that holds an item's id, unlock costs, player prefab and locked or unlocked visuals,
 * and animates its own scale between 1 and 1.8 when focus changes. setLocked stores the screen and
 * shows exactly one of unlockedObject and lockedObject. setFocus records a start and target scale.
 * When scaleOnFocus is set, Update lerps toward that target over about a quarter second.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour 
{
	public int 				itemId;
	public int 				starsToUnlock=100;
	public int 				scoreToUnlock;
	public string 			itemName="CZESIO";
	public GameObject 		unlockedObject;
	public GameObject 		lockedObject;
	
	protected bool 			locked;
	protected bool 			focused=false;
	protected Vector3		destScale;
	protected Vector3		startScale;
	protected ShopScreen	shopScreen;
	public GameObject		playerPrefab;
	//skateboard opens player
	//player opens skateboard
	//and so on..
	public bool				unlockedByLike=false;
	public ItemType			itemType;
	
	protected Vector3 		focusedScale = new Vector3(1.8f,1.8f,1.0f);
	protected Vector3 		unfocusedScale = new Vector3(1.0f,1.0f,1.0f);
	
    /// <summary>
    /// Starting at 1 keeps Update from animating before the first setFocus call.
    /// </summary>
    protected float			timeFocus = 1.0f;
    
    /// <summary>
    /// When false, focus changes are recorded but the scale is left alone.
    /// </summary>
    public bool				scaleOnFocus = true;
	
	public void setLocked(bool flag,ShopScreen shopSc)
	{
		locked = flag;
		shopScreen = shopSc;
		
		unlockedObject.SetActive(!locked);
		lockedObject.SetActive(locked);
	}
	
	public bool isUnlocked()
	{
		return !locked;
	}
	
	void Awake()
	{
		transform.localScale = unfocusedScale;
	}
	
	public virtual void setFocus(bool foc)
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
	
	
	public void setForMenu()
	{
		
	}
	
	protected void handleScale()
	{
		if(timeFocus<1.0f)
		{
			// A rate of 4 completes the blend in about 0.25 s.
			timeFocus += Time.deltaTime*4.0f;
			transform.localScale = Vector3.Lerp(startScale,destScale,timeFocus);
		}
	}

	// Update is called once per frame
	void Update() 
	{
		if(scaleOnFocus)
		{
			handleScale();
		}
	}
}

/*
 * Tab button that forwards selection and focus queries to its ShopTab and asks the shop screen to
 * switch to tabIndex. init passes the screen and engine down to the tab. setActive shows the on or
 * off button and enables the tab's content only while active.
 */
using UnityEngine;

public class TabSwitch : MonoBehaviour 
{
	public GameObject 		onButton;
	public GameObject 		offButton;
	public int 				tabIndex;
	protected ShopScreen	shopScreen;
	
	public ShopTab			shopTab;
	
	public void init(ShopScreen scr,GameEngine gameE,int currentItemId)
	{
		shopScreen = scr;
		shopTab.init(gameE,currentItemId,scr);
	}
	
	public int getSelectedId()
	{
		return shopTab.getSelectedItemId();
	}
	
	public ShopItem getSelectedItem()
	{
		return shopTab.getSelectedItem();
	}
	
	public void setFocusedSelected()
	{
		shopTab.setFocusedSelected();
	}
	
	public void refresh()
	{
		shopTab.refresh();
	}
	
	public ShopItem getFocusedItem()
	{
		return shopTab.getFocusedItem();
	}
	
	public void setTab()
	{
		shopScreen.switchTab(tabIndex);
	}
	
	public void setActive(bool flag)
	{
		onButton.SetActive(flag);
		offButton.SetActive(!flag);
		// Deactivating the tab's object also stops its Update, so swiping and alignment pause
		// while the tab is hidden.
		shopTab.gameObject.SetActive(flag);
	}
}

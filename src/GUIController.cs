/*
 * Coordinates the game's UI. It switches between screens held in an array indexed by ScreenType,
 * and the index of the one on display is kept in currentScreen. It also forwards star counts,
 * scores, prices and purchase status to labels and sub-screens. It toggles overlay panels, either
 * directly or after a delay through a coroutine. initHero builds two UI copies of the hero, one
 * for the main screen and one for the item screen, and it must run before playJump, which uses the
 * main-screen copy.
 */
using UnityEngine;
using System.Collections;

public class GUIController : MonoBehaviour {

	/// <summary>
	/// Records whether tapPanel is brought in, so showTapPanel and hideTapPanel only call BringIn
	/// or Dismiss when the state actually changes.
	/// </summary>
	protected bool tapVisible;

	public UIPanel tapPanel;


	public SpriteText starsNumber;


	public ScoreCounter scoreCounter;


	public Transform mainScreenHeroPosition;

	protected GameObject mainScreenHero;

	public Transform itemScreenHeroPosition;

	protected GameObject itemScreenHero;

	/// <summary>
	/// Cast to int to index screens, so the array order must match the ScreenType values; before
	/// any showState call it holds the enum's zero value.
	/// </summary>
	protected ScreenType currentScreen;

	public GameScreen[] screens;

	/// <summary>
	/// Applied as localScale after the hero is parented, so these are scales relative to the
	/// marker's parent.
	/// </summary>
	protected Vector3 heroScale = new Vector3 (6,6,1);
	protected Vector3 heroItemScale = new Vector3 (4,4,1);

	public EndScreen endScreen;

	public UIPanel blackPanel;

	public SpriteText[] starsLabels;

	/// <summary>
	/// Cleared when the in-game state is shown, at the same moment menuBackground is dismissed.
	/// </summary>
	protected bool menuBackgroundVisible = true;
	public UIPanel menuBackground;

	public GameScreen optionsScreen;

	public GameScreen pausePanel;

	public InAppProductUI[] inAppsProdsUI;

	public InAppsScreen inAppsScreen;

	public GameObject byVideo;

	public void showBlack(float time, float hideTimeout)
	{
		// Both coroutines start now, so both delays count from this call; for example,
		// showBlack(0.2f, 1f) brings the panel in at 0.2 s and dismisses it at 1 s, and
		// hideTimeout must exceed time for the panel to end up hidden.
		StartCoroutine (scheduledPanelShowHide (blackPanel, time, true));
		StartCoroutine (scheduledPanelShowHide (blackPanel, hideTimeout, false));
	}

	public void playJump()
	{
		// mainScreenHero is only assigned by initHero, so that must have run first.
		Player player = mainScreenHero.GetComponent<Player>();

		player.playJump ();
	}

	public void hideCurrentScreen()
	{
		if (screens [(int)currentScreen] != null)
		{
			screens[(int)currentScreen].hide();
		}
	}
	public ScreenType getCurrentType()
	{
		return currentScreen;
	}

	public void showProductPrices(string[] ids, string[] vals, string[] prices, GameEngine gameE)
	{
		// Stops at the shorter of ids and the product widgets, so extra ids are ignored; vals and
		// prices are read at the same index as ids.
		for (int i=0;i<ids.Length && i < inAppsProdsUI.Length; i++) {
			inAppsProdsUI[i].init(ids[i], vals[i], prices[i], gameE);
		}
	}

	/// <summary>
	/// The casts require the MAIN and SHOP slots of screens to hold a MainScreen and a ShopScreen.
	/// </summary>
	public void showInAppsButtons(bool canMakeInApps, bool hasAds)
	{
		((MainScreen)screens [(int)ScreenType.MAIN]).showRemoveAdsButton (hasAds);
		((ShopScreen)screens [(int)ScreenType.SHOP]).showGetMoreMoney (canMakeInApps);
	}

	public void hideRemoveAds()
	{
		((MainScreen)screens [(int)ScreenType.MAIN]).showRemoveAdsButton (false);
	}

	public bool optionsOpened()
	{
		return optionsScreen.isVisible ();
	}

	public void showPurchaseStatus(string label, bool closeActive)
	{
		inAppsScreen.showStatus (true, label, closeActive);
	}

	public void showMoreStarsPanel(bool hasVideo)
	{
		if (hasVideo)
		{
			// byVideo is only switched when its state differs from the requested one.
			if (!byVideo.activeInHierarchy)
			{
				byVideo.SetActive(true);
			}
		}
		else
		{
			if (byVideo.activeInHierarchy)
			{
				byVideo.SetActive(false);
			}
		}
		// InAppsScreen.show also resets the panel to its product list.
		inAppsScreen.show ();
	}
	public void hideStarsPanel()
	{
		inAppsScreen.hide ();
	}

	public void showOptions()
	{
		optionsScreen.show ();
	}
	public void hideOptions()
	{
		optionsScreen.hide ();
	}

	public void showState(ScreenType type)
	{
		// Requesting the current type skips the hide/show pair; null slots are allowed for states
		// that have no screen object.
		if (currentScreen != type)
		{
			if (screens [(int)currentScreen] != null)
			{
				screens[(int)currentScreen].hide();
			}
			currentScreen = type;
			if (screens [(int)currentScreen] != null)
			{
				screens[(int)currentScreen].show();
			}
		}
		// Runs even when IN_GAME was already current, so the menu background is dismissed on every
		// such request.
		if (currentScreen == ScreenType.IN_GAME)
		{
			menuBackground.Dismiss();
			menuBackgroundVisible = false;
		}
	}

	public void hideTapPanel()
	{
		if (tapVisible)
		{
			tapPanel.Dismiss ();
			tapVisible = false;
		}
	}

	public void showTapPanel()
	{
		if (!tapVisible)
		{
			tapPanel.BringIn();
			tapVisible = true;
		}
	}

	public void updateTotalStars(int tot)
	{
		for (int i=0;i<starsLabels.Length;i++)
		{
			starsLabels[i].Text = string.Empty + tot;
		}
	}

	public void showEnd(int score, int best, int stars, bool rec)
	{
		// The end screen gets its data before showState displays it.
		endScreen.initData (score, best, stars, rec);

		showState (ScreenType.END_SCREEN);
	}

	public void initHero(GameObject prefab, GameObject itemPrefab)
	{
		// Old heroes are destroyed first, so repeated calls replace the copies instead of adding
		// more.
		if (mainScreenHero != null)
		{
			Destroy(mainScreenHero);
		}
		if (itemScreenHero != null)
		{
			Destroy(itemScreenHero);
		}

		GameObject hero = createUIHero (prefab, itemPrefab);

		hero.transform.position = mainScreenHeroPosition.position;
		// Setting Transform.parent keeps the world position by default, so the hero stays on the
		// marker set just above.
		hero.transform.parent = mainScreenHeroPosition.parent;
		hero.transform.localScale = heroScale;
		mainScreenHero = hero;

		// A second, independent instance is built for the item screen rather than sharing the
		// first one.
		GameObject heroItem = createUIHero (prefab, itemPrefab);
		heroItem.transform.position = itemScreenHeroPosition.position;
		heroItem.transform.parent = itemScreenHeroPosition.parent;
		heroItem.transform.localScale = heroItemScale;
		itemScreenHero = heroItem;
	}

	protected GameObject createUIHero(GameObject prefab, GameObject itemPrefab)
	{
		GameObject hero = (GameObject)Instantiate (prefab);

		if (itemPrefab != null)
		{
			Player player = hero.GetComponent<Player>();

			// A hat is only added when an item prefab is given; a null itemPrefab gives a bare
			// hero.
			player.initHat(itemPrefab);
		}

		// Applied recursively, so every child of the hero moves to the UI layer as well.
		GameEngine.SetLayerRecursively (hero, GameEngine.LAYER_UI);
		return hero;
	}

	public void hideEnd()
	{
		// Returns to IN_GAME, which also dismisses the menu background in showState.
		showState (ScreenType.IN_GAME);
	}



	public void updateStars(int stars)
	{
		starsNumber.Text = string.Empty + stars;
	}

	public void updateScore(int scr)
	{
		scoreCounter.showScore (scr);
	}

	/// <summary>
	/// After waiting time seconds, flag picks BringIn (true) or Dismiss (false).
	/// </summary>
	private IEnumerator scheduledPanelShowHide(UIPanel pan, float time, bool flag)
	{
		yield return new WaitForSeconds (time);
		if (flag)
		{
			pan.BringIn ();
		}
		else
		{
			pan.Dismiss ();
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showPause()
	{
		pausePanel.show ();
	}
	public void hidePause()
	{
		pausePanel.hide ();
	}
}

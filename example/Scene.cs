// The game's scene, built in code as the scene file would wire it: every public field set, the
// screens in ScreenType order, prefabs under an inactive holder. Art is blank: objects with no picture.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	/// <summary>Empties the engine's scene, builds the game's one and returns its GameEngine.</summary>
	public static GameEngine build()
	{
		// Every new GameObject adds itself to Engine.scene, so the scene is emptied before
		// anything is made.
		Engine.reset();
		Transform prefabs = make("Prefabs", null).transform;
		// Prefabs sit under an inactive holder. Instantiate copies each prefab's own activeSelf,
		// so the copies come out active.
		prefabs.gameObject.SetActive(false);
		Camera camera = add<Camera>("Camera", null, 0, 0);
		camera.transform.localPosition = new Vector3(0, 0, -10);

		GameEngine engine = add<GameEngine>("Game", null);
		engine.gameObject.AddComponent<AudioSource>();
		engine.clickClip = new AudioClip { name = "click" };
		engine.stars = 150;
		// Item ids are the type's number times 10 plus the index (see shopTab). These are the
		// first two heroes and the first three hats.
		engine.unlockedItems = new List<int> { 0, 1, 10, 11, 12 };
		// Indexed by ItemType, like shopScreen.tabs. Each id must be one of unlockedItems.
		engine.selectedItems = new int[] { 0, 10 };
		// These three arrays share InAppProduct order: pack 1 costs $1.99 and gives 300 stars.
		engine.productIds = new string[] { "stars.small", "stars.medium", "stars.large" };
		engine.productPrices = new string[] { "$0.99", "$1.99", "$4.99" };
		engine.productStars = new int[] { 100, 300, 1000 };

		GUIController gui = engine.guiController = add<GUIController>("GUI", null);
		Transform root = gui.transform;
		gui.menuBackground = add<UIPanel>("MenuBackground", root);
		gui.tapPanel = panel("TapPanel", root);
		gui.blackPanel = panel("BlackPanel", root);
		gui.scoreCounter = scoreClock(root);

		MainScreen main = screen<MainScreen>("MainScreen", root);
		main.tapToStart = make("TapToStart", main.transform);
		main.rateAppPanel = panel("RateApp", main.transform);
		main.removeAdsPanel = panel("RemoveAds", main.transform);
		gui.mainScreenHeroPosition = make("MainHero", main.transform, 0, -1).transform;

		InGameScreen inGame = screen<InGameScreen>("InGameScreen", root);
		gui.starsNumber = add<SpriteText>("StarsNumber", inGame.transform);
		inGame.linesPanel = add<UIPanel>("Lines", inGame.transform);
		Transform lines = inGame.linesPanel.transform;
		inGame.maskObject = make("Mask", lines).transform;
		inGame.clickButton = add<UIButton>("TapButton", lines);
		// Three of each. The mask rises from y -2 to y 0 at x -1, 0 and 1, one column per hint.
		inGame.tutorialObjects = new GameObject[3];
		inGame.crosses = new GameObject[3];
		inGame.maskStarts = new Transform[3];
		inGame.maskLocs = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			inGame.tutorialObjects[i] = make("Hint" + i, lines);
			inGame.crosses[i] = make("Cross" + i, lines);
			inGame.maskStarts[i] = make("MaskStart" + i, lines, i - 1, -2).transform;
			inGame.maskLocs[i] = make("MaskEnd" + i, lines, i - 1, 0).transform;
		}

		EndScreen end = gui.endScreen = screen<EndScreen>("EndScreen", root);
		end.scoreText = add<SpriteText>("EndScore", end.transform);
		end.bestText = add<SpriteText>("EndBest", end.transform);
		end.starsText = add<SpriteText>("EndStars", end.transform);
		end.newRecord = make("NewRecord", end.transform);

		ShopScreen shop = engine.shopScreen = screen<ShopScreen>("ShopScreen", root);
		gui.itemScreenHeroPosition = make("ShopHero", shop.transform, 0, 2).transform;
		shop.getMoreMoney = make("GetMore", shop.transform);
		ItemDataUI offer = shop.itemData = add<ItemDataUI>("ItemData", shop.transform);
		// The offer starts dismissed until tryUnlockingItem brings it in.
		offer.gameObject.AddComponent<UIPanel>().Dismiss();
		offer.starsObject = make("StarsRow", offer.transform).transform;
		offer.star = add<PackedSprite>("Star", offer.starsObject);
		offer.starsValue = add<SpriteText>("StarsValue", offer.starsObject);
		offer.scoreLabel = add<SpriteText>("ScoreLabel", offer.transform);

		ScrollableShopTab heroes = add<ScrollableShopTab>("Heroes", shop.transform);
		// Four heroes: the first at the origin, each next 1.5 further right, 300 stars each. The
		// hats are twelve at 50 stars each.
		shopTab(heroes, camera, prefabs, new Vector3(0, 0, 0), new Vector3(1.5f, 0, 0), 4, "Hero", ItemType.PLAYER, 300);
		heroes.selectedTick = make("Tick", heroes.transform).transform;
		heroes.itemDataPrefab = make("StripItem", prefabs);
		heroes.itemDataPrefab.AddComponent<ShopUIObject>().modelLocation = make("Model", heroes.itemDataPrefab.transform, 0, 0.2f).transform;

		ScrollableGridTab hats = add<ScrollableGridTab>("Hats", shop.transform);
		shopTab(hats, camera, prefabs, new Vector3(-1, 1, 0), new Vector3(0, 1, 0), 12, "Hat", ItemType.HAT, 50);
		hats.secondRowPos = make("SecondRow", hats.transform, -1, 0).transform;
		hats.dotsParent = make("Dots", hats.transform, 0, -2).transform;
		hats.leftArrow = hidden("LeftArrow", hats.transform);
		hats.rightArrow = hidden("RightArrow", hats.transform);
		hats.itemDataPrefab = make("GridItem", prefabs);
		ItemsGridObject gridItem = hats.itemDataPrefab.AddComponent<ItemsGridObject>();
		gridItem.modelLocation = make("Model", gridItem.transform).transform;
		gridItem.stateObjects = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			gridItem.stateObjects[i] = hidden(((GridItemState)i).ToString(), gridItem.transform);
		}
		Dot dot = add<Dot>("Dot", prefabs);
		dot.current = hidden("Current", dot.transform);
		dot.normal = hidden("Normal", dot.transform);
		hats.dotPrefab = dot.gameObject;

		// This order must match ItemType, because ShopScreen and GameEngine index tabs by it:
		// heroes at 0, hats at 1.
		shop.tabs = new TabSwitch[] { tabSwitch("HeroesTab", heroes, 0), tabSwitch("HatsTab", hats, 1) };

		// Indexed by ScreenType. Slot 0 has no screen.
		gui.screens = new GameScreen[] { null, main, inGame, end, shop };
		gui.starsLabels = new SpriteText[] { add<SpriteText>("MainStars", main.transform), add<SpriteText>("ShopStars", shop.transform) };

		gui.optionsScreen = screen<GameScreen>("Options", root);
		SwitchButton sound = add<SwitchButton>("Sound", gui.optionsScreen.transform);
		sound.onButton = make("SoundOn", sound.transform);
		sound.offButton = make("SoundOff", sound.transform);
		gui.pausePanel = screen<GameScreen>("Pause", root);

		InAppsScreen inApps = gui.inAppsScreen = screen<InAppsScreen>("InApps", root);
		inApps.productsObject = make("Products", inApps.transform);
		inApps.statusObject = make("Status", inApps.transform);
		inApps.statusLabel = add<SpriteText>("StatusLabel", inApps.statusObject.transform);
		inApps.closeObject = make("Close", inApps.transform);
		gui.byVideo = hidden("ByVideo", inApps.transform);
		gui.inAppsProdsUI = new InAppProductUI[3];
		for (int i = 0; i < 3; i++)
		{
			InAppProductUI product = gui.inAppsProdsUI[i] = add<InAppProductUI>("Pack" + i, inApps.productsObject.transform);
			product.amountText = add<SpriteText>("Amount", product.transform);
			product.priceText = add<SpriteText>("Price", product.transform);
			// Pack i buys the product at index i of the engine's three product arrays.
			product.productToBuy = (InAppProduct)i;
		}

		RandomAnimation idle = add<RandomAnimation>("Idle", null);
		idle.sprites = new PackedSprite[3];
		for (int i = 0; i < 3; i++)
		{
			idle.sprites[i] = sprite("IdleSprite" + i, idle.transform, 1);
			// Idle sprites start inactive. A test reads an active one as being played.
			idle.sprites[i].gameObject.SetActive(false);
		}
		add<KeyboardInputHandler>("Keyboard", null);
		add<GametelInputHandler>("Pad", null);
		return engine;
	}

	/// <summary>The object at a path of names, Parent/Child, the last name being the object's own.</summary>
	public static GameObject find(string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject obj in Engine.objects)
		{
			// Names are matched from the last one upward through the parents, so a path only has
			// to end the chain: "Pack1/Amount" finds Amount under any Pack1. The first match in
			// Engine.objects wins, which matters for repeated names such as Model.
			int i = names.Length - 1;
			for (Transform at = obj.transform; i >= 0 && at != null && at.name == names[i]; at = at.parent)
			{
				i--;
			}
			if (i < 0)
			{
				return obj;
			}
		}
		return null;
	}

	static ScoreCounter scoreClock(Transform root)
	{
		ScoreCounter counter = add<ScoreCounter>("ScoreClock", root);
		counter.scores = new ScoreGUI[3];
		for (int i = 0; i < 3; i++)
		{
			// Slot 0 is the ones digit at x 1 and slot 2 the hundreds at x -1, all at y 4.
			ScoreGUI digit = counter.scores[i] = add<ScoreGUI>("Digit" + i, counter.transform, 1 - i, 4);
			digit.numbers = new SingleNumber[10];
			for (int n = 0; n < 10; n++)
			{
				SingleNumber number = digit.numbers[n] = add<SingleNumber>("Number" + n, digit.transform);
				number.topPlate = add<Plate>("Top", number.transform, 0, 0.25f);
				number.bottomPlate = add<Plate>("Bottom", number.transform, 0, -0.25f);
			}
		}
		ZegarHandlerCycleAnimation clock = add<ZegarHandlerCycleAnimation>("Clock", counter.transform);
		clock.gameObject.AddComponent<AudioSource>();
		clock.clp = new AudioClip { name = "tick" };
		clock.sprite = sprite("ClockSprite", clock.transform, 2);
		// Index 1 is the second of the two animations the clock sprite gets.
		clock.animationIndex = 1;
		clock.deactivateOnStart = true;
		counter.handlers = new ZegarHandler[] { clock };
		return counter;
	}

	/// <summary>A shop tab with its items, their prefabs and the positions of its first and next item.</summary>
	static void shopTab(ScrollableShopTab tab, Camera camera, Transform prefabs, Vector3 first, Vector3 next, int count, string kind, ItemType type, int stars)
	{
		tab.guiCamera = camera;
		tab.scrollingContainer = make("Container", tab.transform).transform;
		tab.scrollingStart = make("Start", tab.transform).transform;
		tab.firstItemPosition = make("First", tab.transform, first.x, first.y).transform;
		tab.nextItemPosition = make("Next", tab.transform, next.x, next.y).transform;
		tab.items = new ShopItem[count];
		for (int i = 0; i < count; i++)
		{
			ShopItem item = tab.items[i] = add<ShopItem>(kind + i, tab.transform);
			// selectedItems and unlockedItems hold these ids, not tab indices.
			item.itemId = (int)type * 10 + i;
			item.itemType = type;
			item.starsToUnlock = stars;
			// The score needed grows by 100 per item: 0, 100, 200 and so on.
			item.scoreToUnlock = 100 * i;
			item.unlockedObject = make("Unlocked", item.transform);
			item.lockedObject = make("Locked", item.transform);
			GameObject prefab = item.playerPrefab = make(kind + "Prefab" + i, prefabs);
			if (type == ItemType.PLAYER)
			{
				Player player = prefab.AddComponent<Player>();
				player.sprite = sprite("Sprite", prefab.transform, 2);
				// Index 1 is the second of the player sprite's two animations.
				player.jumpAnimation = 1;
				player.hatPosition = make("HatPosition", prefab.transform, 0, 0.5f).transform;
			}
		}
	}

	static TabSwitch tabSwitch(string name, ShopTab tab, int index)
	{
		// The switch sits beside its tab, under the shop screen.
		TabSwitch tabSwitch = add<TabSwitch>(name, tab.transform.parent);
		tabSwitch.onButton = make("On", tabSwitch.transform);
		tabSwitch.offButton = make("Off", tabSwitch.transform);
		tabSwitch.tabIndex = index;
		tabSwitch.shopTab = tab;
		return tabSwitch;
	}

	static PackedSprite sprite(string name, Transform parent, int animations)
	{
		PackedSprite sprite = add<PackedSprite>(name, parent);
		sprite.textureAnimations = new TextureAnim[animations];
		for (int i = 0; i < animations; i++)
		{
			sprite.textureAnimations[i] = new TextureAnim();
		}
		return sprite;
	}

	static T screen<T>(string name, Transform parent) where T : GameScreen, new()
	{
		T screen = add<T>(name, parent);
		// Every screen needs a UIPanel, because GameScreen.show and hide drive it. It starts
		// dismissed.
		screen.gameObject.AddComponent<UIPanel>().Dismiss();
		return screen;
	}

	static UIPanel panel(string name, Transform parent)
	{
		UIPanel panel = add<UIPanel>(name, parent);
		panel.Dismiss();
		return panel;
	}

	static T add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component, new()
	{
		return make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// Starts hidden: while the shop is hidden, the shop's scripts only show what they switch to,
	/// since they hide only what is active in the hierarchy.
	/// </summary>
	static GameObject hidden(string name, Transform parent)
	{
		GameObject obj = make(name, parent);
		obj.SetActive(false);
		return obj;
	}

	static GameObject make(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject obj = new GameObject(name);
		// Set the parent first. The parent setter keeps the world position, so a local position
		// set before it would be converted.
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on the example's scene after GameEngine's Start.</summary>
public abstract class SceneTest
{
	protected readonly GameEngine engine = Scene.build();

	protected SceneTest()
	{
		Engine.frame();
	}

	protected GUIController gui => engine.guiController;

	protected ScrollableShopTab heroes => (ScrollableShopTab)engine.shopScreen.tabs[0].shopTab;

	protected ScrollableGridTab hats => (ScrollableGridTab)engine.shopScreen.tabs[1].shopTab;

	protected static bool shown(string path) => Scene.find(path).activeInHierarchy;

	protected static T get<T>(string path) => Scene.find(path).GetComponent<T>();

	protected static string text(string path) => get<SpriteText>(path).Text;

	/// <summary>The shop's object that holds the item, as the shop tab made it.</summary>
	protected static T holder<T>(string item) => Scene.find(item).transform.parent.GetComponent<T>();

	/// <summary>The names of the heroes' prefabs on a screen and of the hats they wear.</summary>
	protected static string wornOn(string screen)
	{
		return string.Join(" ", Scene.find(screen).transform.Cast<Transform>().Where(t => t.GetComponent<Player>() != null)
			.Select(t => t.name + "+" + string.Join("", t.GetComponent<Player>().hatPosition.Cast<Transform>().Select(hat => hat.name))));
	}
}

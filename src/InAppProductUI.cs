/*
 * Binds one in-app product widget: init stores the id and engine and fills the labels, and a buy
 * tap passes that id and productToBuy to the engine.
 */
using UnityEngine;

public class InAppProductUI : MonoBehaviour {

	public SpriteText amountText;

	public SpriteText priceText;

	protected string productId;

	protected GameEngine gameEngine;

	public InAppProduct productToBuy;

	public void init(string prodId, string amount, string priceT, GameEngine gameE)
	{
		gameEngine = gameE;
		productId = prodId;
		amountText.Text = string.Empty + amount;
		priceText.Text = priceT;
	}

	public void handleBuyProduct()
	{
		// gameEngine is only set by init, so a buy tap needs init to have run first.
		gameEngine.performBuyProduct (productId, productToBuy);
	}

}

/*
 * Store panel that switches between the product list and a status message; showing it resets it to
 * the product list with the close button active.
 */
using UnityEngine;

public class InAppsScreen : GameScreen {

	public GameObject productsObject;

	public GameObject statusObject;

	public GameObject closeObject;

	public void showStatus(bool flag, string text, bool hasClose = true)
	{
		productsObject.SetActive (!flag);
		statusObject.SetActive (flag);
		if (flag)
		{
			statusLabel.Text = text;
		}
		closeObject.SetActive (hasClose);
	}

	public override void show ()
	{
		base.show ();
		showStatus (false, string.Empty);
	}

	public SpriteText statusLabel;
}

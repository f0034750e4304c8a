/*
 * Main menu screen that blinks the tap-to-start object while visible and remembers whether the
 * remove-ads and rate-app panels should be shown, bringing them in or dismissing them whenever the
 * screen itself shows or hides.
 */
using UnityEngine;

public class MainScreen : GameScreen {

	public UIPanel rateAppPanel;

	public UIPanel removeAdsPanel;

	protected bool showRemoveAds;

	protected bool showRateApp;

	public void init(bool showRemove, bool showRate)
	{
		showRemoveAds = showRemove;
		showRateApp = showRate;
	}

	public GameObject tapToStart;

	protected float startTimeout = 0.5f;

	protected float lastSwitch;

	protected bool vis = true;

	public void showRateGame(bool flag)
	{
		showRateApp = flag;
		if (showRateApp)
		{
			rateAppPanel.BringIn();
		}
		else
		{
			rateAppPanel.Dismiss();
		}
	}

	public void showRemoveAdsButton(bool flag)
	{
		showRemoveAds = flag;
		if (showRemoveAds)
		{
			removeAdsPanel.BringIn();
		}
		else
		{
			setNoRemoveAds();
		}
	}

	protected void switchButton()
	{
		// visible comes from GameScreen; the object flips at most once per startTimeout, so every
		// 0.5 s while the screen is visible.
		if (visible && (Time.time - lastSwitch >= startTimeout))
		{
			lastSwitch = Time.time;
			vis = !vis;
			tapToStart.SetActive(vis);
		}
	}

	void Update()
	{
		switchButton ();
	}

	public override void show ()
	{
		base.show ();
		if (showRemoveAds)
		{
			removeAdsPanel.BringIn();
		}
		if (showRateApp)
		{
			rateAppPanel.BringIn();
		}
	}

	public void setNoRemoveAds()
	{
		showRemoveAds = false;
		removeAdsPanel.Dismiss ();
	}
	public void setRated()
	{
		showRateApp = false;
		rateAppPanel.Dismiss ();
	}

	public override void hide ()
	{
		// Only panels flagged as showing are dismissed, and the flags stay set, so the next show
		// brings the same panels back.
		base.hide ();
		if (showRemoveAds)
		{
			removeAdsPanel.Dismiss();
		}
		if (showRateApp)
		{
			rateAppPanel.Dismiss();
		}
	}
}

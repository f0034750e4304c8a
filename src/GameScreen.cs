using UnityEngine;

public class GameScreen : MonoBehaviour {

	/// <summary>
	/// Tracks the last show or hide call, not the panel itself.
	/// </summary>
	protected bool visible;

	public virtual void show()
	{
		visible = true;
		GetComponent<UIPanel> ().BringIn ();
	}

	public virtual void hide()
	{
		visible = false;
		GetComponent<UIPanel> ().Dismiss ();
	}

	public bool isVisible()
	{
		return visible;
	}
}

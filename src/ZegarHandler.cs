using UnityEngine;

/// <summary>
/// Told each score that the score clock shows.
/// </summary>
public class ZegarHandler : MonoBehaviour {

	void Start () {
		init ();
	}

	public virtual void init ()
	{
	}

	public virtual void handleScore (int score)
	{
	}
}

using UnityEngine;

public class Player : MonoBehaviour {

	public PackedSprite sprite;

	public int jumpAnimation;

	public Transform hatPosition;

	public void playJump()
	{
		sprite.PlayAnim (jumpAnimation);
	}

	/// <summary>
	/// The hat is a child at the hat position, so it moves, scales and layers with the player.
	/// </summary>
	public void initHat(GameObject hatPrefab)
	{
		GameObject hat = (GameObject)Instantiate (hatPrefab);
		hat.transform.parent = hatPosition;
		hat.transform.localPosition = Vector3.zero;
	}
}

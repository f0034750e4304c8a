using UnityEngine;

public class EndScreen : GameScreen {

	public SpriteText scoreText;

	public SpriteText bestText;

	public SpriteText starsText;

	public GameObject newRecord;

	/// <summary>
	/// Each number is written as plain text. rec alone decides whether the record mark shows.
	/// </summary>
	public void initData(int score, int best, int stars, bool rec)
	{
		scoreText.Text = string.Empty + score;
		bestText.Text = string.Empty + best;
		starsText.Text = string.Empty + stars;
		newRecord.SetActive (rec);
	}
}

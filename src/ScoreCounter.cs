/*
 * Shows a score on digit widgets, least significant first: 307 gives 7, 0, 3 in scores[0..2], and
 * zeros in any higher slots. Every handler then receives the score.
 */
using UnityEngine;

public class ScoreCounter : MonoBehaviour {

	public ScoreGUI[] scores;

	public ZegarHandler[] handlers;
	

	public void showScore (int score) {

		string num = score.ToString ();

		for (int i=0;i<num.Length && i < scores.Length; i++)
		{
			int digit = int.Parse(num[num.Length - 1 - i].ToString());
			scores[i].showNumber(digit);
		}
		for (int i=num.Length;i < scores.Length;i++)
		{
			scores[i].showNumber(0);
		}
		for (int i=0;i<handlers.Length;i++)
		{
			handlers[i].handleScore(score);
		}
	}
	

}

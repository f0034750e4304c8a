/*
 * Shows one digit by keeping one SingleNumber visible; showNumber hides the current entry and
 * shows the one at the digit's index, ignoring repeats.
 */
using UnityEngine;

public class ScoreGUI : MonoBehaviour {

	protected int currentNumberIndex;

	public SingleNumber[] numbers;
	

	// Use this for initialization
	void Start () {
		numbers [currentNumberIndex].setVisible(true);
		for (int i=1;i<numbers.Length; i++)
		{
			numbers[i].setVisible(false);
		}
	}

	public void showNumber(int num)
	{
		if (currentNumberIndex != num)
		{
			numbers[currentNumberIndex].hide();
			currentNumberIndex = num;
			numbers[currentNumberIndex].show();
		}
	}
}

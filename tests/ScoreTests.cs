using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreTests
{
	[Fact]
	public void updateScoreFlipsTheChangedDigitsOnesFirst()
	{
		Engine.reset();
		GUIController gui = new GameObject("GUI").AddComponent<GUIController>();
		gui.scoreCounter = new GameObject("Score").AddComponent<ScoreCounter>();
		gui.scoreCounter.scores = new ScoreGUI[3];
		for (int i = 0; i < 3; i++)
		{
			ScoreGUI digit = gui.scoreCounter.scores[i] = new GameObject("Digit").AddComponent<ScoreGUI>();
			digit.numbers = new SingleNumber[10];
			for (int n = 0; n < 10; n++)
			{
				SingleNumber number = digit.numbers[n] = new GameObject("N").AddComponent<SingleNumber>();
				number.topPlate = new GameObject("Top").AddComponent<Plate>();
				number.bottomPlate = new GameObject("Bottom").AddComponent<Plate>();
			}
		}
		Engine.frame();
		gui.updateScore(47);
		Engine.frame();
		SingleNumber seven = gui.scoreCounter.scores[0].numbers[7], four = gui.scoreCounter.scores[1].numbers[4];
		Assert.Equal(1, seven.topPlate.transform.localScale.y);
		Assert.Equal(0, seven.bottomPlate.transform.localScale.y);
		Engine.run(0.5f);
		Assert.Equal(1, seven.bottomPlate.transform.localScale.y);
		Assert.Equal(1, four.bottomPlate.transform.localScale.y);
		Assert.Equal(0, gui.scoreCounter.scores[0].numbers[0].topPlate.transform.localScale.y);
		Assert.Equal(1, gui.scoreCounter.scores[2].numbers[0].topPlate.transform.localScale.y);
	}
}

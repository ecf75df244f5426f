/*
 * Walks from the menu through race, next car, mode 3, normal difficulty and level into the game,
 * holds the throttle 70 s until game over, then quits back. The menu's cash label must equal the
 * starting 5000 plus the game's total, parsed with the invariant culture.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class SessionTests : GameTest
{
	[Fact]
	public void TimedRaceFromTheMenuEndsInGameOverAndRaisesTheCoinsByTheTotal()
	{
		ButtonsNotifier menu = Load<ButtonsNotifier>(0);
		menu.OnRaceClick();
		menu.OnCarSelectionNextClick();
		menu.GameMode3();
		menu.OnDifficultyNormalClick();
		menu.OnLevelSelectionNextClick();
		PlayerLoop.Run(1);
		Assert.Equal("Game", Application.loadedLevelName);

		CrossPlatformInput.SetAxis("Vertical", 1);
		PlayerLoop.Run(70);
		InGameNotifier game = Find<InGameNotifier>();
		Assert.Equal(1, game.GameOverScreen.alpha);
		float total = float.Parse(game.totalMoney.text, CultureInfo.InvariantCulture);
		Assert.True(total > 0);

		game.OnGameOverScreenQuitClick();
		PlayerLoop.Run(1);
		Assert.Equal((5000 + total).ToString(), Find<ButtonsNotifier>().cashAmount.text);
	}
}

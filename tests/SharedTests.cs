/*
 * Checks that LoadScore starts at 5000 and that SaveScore's 7250 comes back after PlayerPrefs is
 * saved and reopened from prefsFile.
 */
using UnityEngine;
using Xunit;

public class SharedTests : GameTest
{
	[Fact]
	public void CoinsStartAtSetupsAmountAndSavedCoinsComeBack()
	{
		Shared.Instance.LoadScore();
		Assert.Equal(5000, Shared.Instance.currency);

		Shared.Instance.currency = 7250;
		Shared.Instance.SaveScore();
		PlayerPrefs.Save();
		PlayerPrefs.Open(prefsFile);
		Shared.Instance.currency = 0;
		Shared.Instance.LoadScore();
		Assert.Equal(7250, Shared.Instance.currency);
	}
}

using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void TrafficCarChangesLaneAfterDecideLaneChanging()
	{
		InGameNotifier game = Race(1);
		TransformCarControllerAI car = game.AICars[0];
		Assert.Equal(1, car.lane);

		car.DecideLaneChanging();
		PlayerLoop.Run(3);
		Assert.Equal(2, car.lane);
		Assert.Equal(Scenes.Lanes[1], car.transform.position.x, 3);
	}

	[Fact]
	public void HornInTimedModeSendsTheNearestCarAheadInTheLaneAway()
	{
		InGameNotifier game = Race(3);
		TransformCarControllerAI ahead = game.AICars[2];
		ahead.transform.position = new Vector3(Scenes.Lanes[2], 0, game.PlayerCars[0].transform.position.z + 10);

		game.OnHornPress();
		Assert.Equal(1, ahead.ChangingLane);
		Assert.Equal(0, game.AICars[3].ChangingLane);
	}

	[Fact]
	public void ChangeEnvButtonRebuildsTheRaceWithTheNextEnvironment()
	{
		Race(1);
		Assert.NotNull(GameObject.Find("Env01(Clone)"));

		new CrossPlatformInput.VirtualButton("ChangeEnv", false).Pressed();
		PlayerLoop.Run(0.1f);
		Assert.Equal("02", PlayerPrefs.GetString("SelectedEnv"));
		Assert.Null(GameObject.Find("Env01(Clone)"));
		Assert.NotNull(GameObject.Find("Env02(Clone)"));
	}
}

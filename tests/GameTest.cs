using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved data in a file of its own, no objects and fresh game state.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".txt");

	protected GameTest()
	{
		PlayerPrefs.Open(prefsFile);
		PlayerLoop.Reset();
		Shared.Instance.mode = 1;
		Shared.Instance.env = "01";
		Shared.Instance.Steeringmode = 1;
		Shared.Instance.isCarCam = false;
		Shared.Instance.LoadScore();
	}

	public void Dispose() { File.Delete(prefsFile); }
}

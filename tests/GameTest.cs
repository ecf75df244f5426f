using System;
using System.IO;
using System.Linq;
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
		Scenes.Register();
		CrossPlatformInput.SetAxis("Vertical", 0);
		AudioListener.volume = 1;
		Everyplay.StopRecording();
		Shared.Instance.mode = 1;
		Shared.Instance.env = "01";
		Shared.Instance.Steeringmode = 1;
		Shared.Instance.isCarCam = false;
		Shared.Instance.LoadScore();
	}

	public void Dispose() { File.Delete(prefsFile); }

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>().Single(); }

	// What the game and the stand-ins print while the action runs.
	protected static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	// The race scene in this mode, run past its countdown.
	protected static InGameNotifier Race(int mode)
	{
		Shared.Instance.mode = mode;
		InGameNotifier game = Load<InGameNotifier>(1);
		PlayerLoop.Run(3.6f);
		return game;
	}

	// Loads a scene as a level load does and runs its first frame.
	protected static T Load<T>(int level) where T : UnityEngine.Object
	{
		PlayerLoop.LoadLevel(level);
		PlayerLoop.Frame();
		return Find<T>();
	}
}

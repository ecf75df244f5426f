// Recording stand-in for the Everyplay plugin: it keeps the recording's state and prints the replay.
using System;

public static class Everyplay
{
	public static event Action<bool> ReadyForRecording;
	static bool recording, paused, recorded;

	public static bool IsRecording() { return recording; }
	public static bool IsPaused() { return paused; }
	public static void StartRecording() { recording = true; paused = false; }
	public static void StopRecording() { recorded |= recording; recording = paused = false; }
	public static void PauseRecording() { paused = recording; }
	public static void ResumeRecording() { paused = false; }
	public static void PlayLastRecording() { Console.WriteLine(recorded ? "[Everyplay] playing the last recording" : "[Everyplay] nothing recorded"); }
}

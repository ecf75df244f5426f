// Stand-in for the Standard Assets CrossPlatformInput: a small working replacement. Virtual buttons and axes
// by name; the host sets an axis; GetButtonDown is true in the one frame after a press; an unknown name reads
// 0 or false.
using System.Collections.Generic;
using UnityEngine;

public static class CrossPlatformInput
{
	static readonly Dictionary<string, VirtualButton> buttons = new Dictionary<string, VirtualButton>();
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

	public static void SetAxis(string name, float value) { axes[name] = value; }
	public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	public static float GetAxisRaw(string name) { return GetAxis(name); }

	public static bool GetButtonDown(string name)
	{
		return buttons.TryGetValue(name, out VirtualButton b) && b.pressedFrame >= 0 && b.pressedFrame + 1 == Time.frameCount;
	}

	public class VirtualButton
	{
		public string name { get; private set; }
		internal int pressedFrame = -1;

		public VirtualButton(string name, bool matchToInputSettings)
		{
			this.name = name;
			buttons[name] = this;
		}

		public void Pressed() { pressedFrame = Time.frameCount; }
		public void Released() { pressedFrame = -1; }
		public void Remove() { buttons.Remove(name); }
	}
}

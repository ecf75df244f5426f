/*
 * Runs two fades through timed player-loop frames: a skid mark stays opaque while parented and
 * fades only once detached, and a panel tween is read a quarter of the way through and after its
 * end.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class EngineTests : GameTest
{
	[Fact]
	public void DetachedSkidTrailWaitsThenFadesAndIsDestroyed()
	{
		GameObject car = new GameObject("car");
		GameObject mark = new GameObject("skid");
		mark.transform.parent = car.transform;
		mark.AddComponent<Renderer>();
		SkidTrail trail = mark.AddComponent<SkidTrail>();
		typeof(SkidTrail).GetField("persistTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(trail, 1f);
		typeof(SkidTrail).GetField("fadeDuration", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(trail, 2f);

		PlayerLoop.Run(3);
		Assert.Equal(1f, mark.GetComponent<Renderer>().material.color.a);

		mark.transform.parent = null;
		// The mark is detached with a 1 s hold and a 2 s fade. Just past 1 s its alpha is still
		// near 1, a second later it is near half, and after 3.14 s in all the object is gone.
		PlayerLoop.Run(1.04f);
		Assert.InRange(mark.GetComponent<Renderer>().material.color.a, 0.98f, 1f);
		PlayerLoop.Run(1);
		Assert.InRange(mark.GetComponent<Renderer>().material.color.a, 0.45f, 0.55f);
		PlayerLoop.Run(1.1f);
		Assert.Null(GameObject.Find("skid"));
	}

	[Fact]
	public void TweenPanelAlphaFadesItsPanel()
	{
		GameObject go = new GameObject("panel");
		UIPanel panel = go.AddComponent<UIPanel>();
		TweenPanelAlpha tween = go.AddComponent<TweenPanelAlpha>();
		tween.from = 1;
		tween.to = 0;
		tween.duration = 2;

		PlayerLoop.Run(0.5f);
		// Half a second is a quarter of the 2 s duration, so alpha has gone from 1 to 0.75.
		Assert.Equal(0.75f, panel.alpha, 3);
		PlayerLoop.Run(2);
		Assert.Equal(0f, panel.alpha);
	}
}

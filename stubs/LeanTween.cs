// Stand-in for the LeanTween tweening package: move and scale really change the object's transform
// over the given seconds, frame by frame (linear easing).
using System;
using UnityEngine;

public static class LeanTween
{
	public static void move(GameObject target, Vector3 to, float time) => Tweens.Run(target, t => t.position, (t, v) => t.position = v, to, time);

	public static void scale(GameObject target, Vector3 to, float time) => Tweens.Run(target, t => t.localScale, (t, v) => t.localScale = v, to, time);
}

/// <summary>The frame-by-frame tween that the LeanTween and iTween stand-ins share.</summary>
static class Tweens
{
	internal static void Run(GameObject target, Func<Transform, Vector3> get, Action<Transform, Vector3> set, Vector3 to, float time)
	{
		Vector3 from = get(target.transform);
		float elapsed = 0f;
		Host.tweens.Add(() =>
		{
			if (!target)
				return false;
			elapsed += Time.deltaTime;
			set(target.transform, Vector3.Lerp(from, to, elapsed / time));
			return elapsed < time;
		});
	}
}

// Stand-in for the iTween tweening package: MoveTo really moves the object over the given seconds.
using UnityEngine;

public static class iTween
{
	public static void MoveTo(GameObject target, Vector3 position, float time) => Tweens.Run(target, t => t.position, (t, v) => t.position = v, position, time);
}

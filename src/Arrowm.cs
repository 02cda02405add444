using UnityEngine;

/// <summary>
/// The guide arrow: turns each frame to face its target, the spot the player must reach next.
/// </summary>
public class Arrowm : MonoBehaviour {

	public Transform target;

	void Update () {
		if (target) {
			transform.LookAt (target);
		}
	}
}

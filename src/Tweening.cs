/*
 * Moves this object to TargetPosition with iTween over 0.1 seconds, once, when it starts.
 */
using UnityEngine;

public class Tweening : MonoBehaviour {

	public Vector3 TargetPosition;

	void Start () {

		iTween.MoveTo(gameObject, TargetPosition, 0.1f);

	}

	void Update () {

	}
}

using UnityEngine;

/// <summary>
/// Walks the farmer while one of the on-screen direction buttons is held: forward and reverse along
/// the z axis, right and left along the x axis. controllerscript reaches it through the Farmer tag.
/// </summary>
public class BasicBehaviour : MonoBehaviour {

	public float walkSpeed = 2f;

	bool forward, reverse, right, left;

	void Update () {
		Vector3 direction = Vector3.zero;
		if (forward) direction.z += 1;
		if (reverse) direction.z -= 1;
		if (right) direction.x += 1;
		if (left) direction.x -= 1;
		transform.position = transform.position + direction * (walkSpeed * Time.deltaTime);
	}

	public void OnForwardPressed () { forward = true; }
	public void OnForwardReleased () { forward = false; }
	public void OnReversePressed () { reverse = true; }
	public void OnReverseReleased () { reverse = false; }
	public void OnRightPresed () { right = true; }
	public void OnRightReleased () { right = false; }
	public void OnLeftPressed () { left = true; }
	public void OnLeftReleased () { left = false; }
}

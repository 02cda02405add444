// Stand-in for the Realistic Car Controller package: its camera follows the player's car, the car
// controller reports its speed from its body, and its settings and mobile buttons keep their values.
// No driving is simulated.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
	public float distance = 6f;
	public float height = 2f;

	/// <summary>The same value as playerCar, under the name that the game also uses.</summary>
	public Transform _playerCar { get => playerCar; set => playerCar = value; }

	void LateUpdate()
	{
		if (playerCar)
			Follow.Behind(transform, playerCar, distance, height);
	}
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	/// <summary>km/h, from the body's velocity.</summary>
	public float speed => GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
}

public class RCC_Settings
{
	public enum BehaviorType
	{
		Simulator,
		Racing,
		SemiArcade,
		Drift,
		Fun,
		Custom,
	}

	public static RCC_Settings Instance { get; } = new RCC_Settings();

	public BehaviorType behaviorType;
}

public class RCC_MobileButtons : MonoBehaviour
{
	public float gasInput;
}

/// <summary>Keeps a follower behind and above its target, as the follow cameras do.</summary>
static class Follow
{
	internal static void Behind(Transform follower, Transform target, float distance, float height)
	{
		follower.position = target.position + target.rotation * new Vector3(0, height, -distance);
		follower.LookAt(target);
	}
}

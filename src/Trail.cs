using UnityEngine;

/// <summary>
/// The trail that TriggerForTrail names; it holds nothing of its own.
/// </summary>
public class Trail : MonoBehaviour {
}

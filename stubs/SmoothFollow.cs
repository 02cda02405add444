// Stand-in for Unity's Standard Assets SmoothFollow camera script: keeps its object behind and above
// the target (without the smoothing).
namespace UnityStandardAssets.Utility
{
	using UnityEngine;

	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10f;
		public float height = 5f;

		void LateUpdate()
		{
			if (target)
				Follow.Behind(transform, target, distance, height);
		}
	}
}

// Stand-in for Unity's built-in components. No physics, animation, sound or rendering runs: colliders,
// wheel rpm, body velocity and renderer bounds are values that the host sets; Animator keeps its
// parameters, Animation and AudioSource keep whether they play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public Vector3 velocity { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class WheelCollider : Collider
	{
		public float rpm { get; set; }
	}

	public class Renderer : Component
	{
		public Bounds bounds { get; set; }
	}

	public class ParticleSystem : Component
	{
	}

	public class Skybox : Behaviour
	{
		public Material material { get; set; }
	}

	/// <summary>Keeps its parameters; a trigger stays set, as no state machine consumes it.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
		public void SetTrigger(string name) => parameters[name] = true;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Behaviour
	{
		bool playing, paused;

		public AudioClip clip { get; set; }
		public bool isPlaying => playing && !paused;

		public void Play()
		{
			playing = true;
			paused = false;
		}

		public void Stop() => playing = paused = false;
		public void Pause() => paused = true;
		public void UnPause() => paused = false;
	}
}

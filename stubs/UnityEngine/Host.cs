// Stand-in for the Unity engine's player loop: frames (Start, Update, coroutines, LateUpdate, OnGUI,
// then destroys and scene loads at the end of the frame), coroutines, input and the kept GUI labels.
// Host is the only class here that is not Unity's: it is how a program or a test drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int wakeFrame;
	}

	public static class Host
	{
		/// <summary>Lets a wait that the float frames reach within this margin end on that frame.</summary>
		const double Margin = 1e-5;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();
		static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static List<(string text, Color color)> labels = new List<(string, Color)>();
		internal static List<(string text, Color color)> drawing = new List<(string, Color)>();
		internal static double clock;
		static int frame;
		internal static string sceneToLoad;
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

		/// <summary>The labels that OnGUI drew in the last frame, text and colour.</summary>
		public static IReadOnlyList<(string text, Color color)> Labels => labels;

		/// <summary>The key, or KeyCode.Mouse0 / Mouse1, is down during the next frame.</summary>
		public static void Press(KeyCode key) => pressed.Add(key);

		/// <summary>Runs frames of 0.02 s of unscaled time for the given seconds.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
				Step(0.02f);
		}

		/// <summary>One frame of the given unscaled seconds.</summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			down.UnionWith(pressed);
			pressed.Clear();
			foreach (var script in Live().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start", null);
			}
			Each("Update");
			foreach (var c in coroutines.Where(c => c.wakeFrame <= frame && c.wakeAt <= clock + Margin).ToList())
				if (coroutines.Contains(c))
					Advance(c);
			tweens.RemoveAll(tween => !tween());
			Each("LateUpdate");
			drawing = new List<(string, Color)>();
			Each("OnGUI");
			labels = drawing;
			down.Clear();
			foreach (var d in destroys.Where(d => d.at <= clock + Margin).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
			if (sceneToLoad != null)
				LoadScene();
		}

		static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

		static void Each(string method)
		{
			foreach (var script in Live())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					script.Call(method, null);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		/// <summary>Runs the coroutine up to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
		static void Advance(Coroutine c)
		{
			try
			{
				if (c.owner && c.routine.MoveNext())
				{
					c.wakeFrame = frame + 1;
					c.wakeAt = clock + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			coroutines.Remove(c);
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			if (target)
				destroys.Add((target, clock + delay));
		}

		static void DestroyNow(Object target)
		{
			if (!target)
				return;
			if (target is GameObject g)
			{
				var tree = g.Tree().ToList();
				foreach (var script in g.Scripts())
					script.Deactivate();
				g.transform.parent?.children.Remove(g.transform);
				foreach (var o in tree)
				{
					o.destroyed = true;
					o.components.ForEach(c => c.destroyed = true);
					objects.Remove(o);
					kept.Remove(o);
				}
			}
			else
			{
				(target as MonoBehaviour)?.Deactivate();
				target.destroyed = true;
				((Component)target).gameObject.components.Remove((Component)target);
			}
		}

		/// <summary>Destroys the roots that DontDestroyOnLoad does not keep, then raises sceneLoaded.</summary>
		static void LoadScene()
		{
			var scene = sceneToLoad;
			sceneToLoad = null;
			foreach (var root in objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList())
				DestroyNow(root);
			SceneManager.active = new Scene { name = scene };
			SceneManager.RaiseSceneLoaded();
			loading.ForEach(op => op.isDone = true);
			loading.Clear();
		}

		internal static void Log(string message, LogType type)
		{
			Console.WriteLine(message);
			Application.RaiseLog(message, type);
		}
	}
}

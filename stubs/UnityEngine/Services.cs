// Stand-in for Unity's static services: Time, Input, PlayerPrefs (in memory), Debug and the log,
// Application, Screen, Cursor, GUI, RenderSettings and Resources; and for the phone (Handheld,
// AndroidJavaClass, Application.OpenURL), whose calls are written to the log for a reader or a test.
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None,
		Escape,
		Mouse0,
		Mouse1,
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
		/// <summary>
		/// An unknown key name gives false here, where Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>
		/// Values live only in this process's memory and are lost when it ends, where Unity writes
		/// them to disk.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log(message?.ToString() ?? "Null", LogType.Log);
		public static void LogError(object message) => Host.Log(message?.ToString() ?? "Null", LogType.Error);
		public static void LogException(Exception exception) => Host.Log(exception.ToString(), LogType.Exception);
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// Fixed to LinuxPlayer on any machine, where Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static string productName => "Farm";
		public static string loadedLevelName => SceneManager.GetActiveScene().name;

		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

		/// <summary>
		/// The stack trace passed is always empty, where Unity passes one.
		/// </summary>
		internal static void RaiseLog(string message, LogType type) => logMessageReceived?.Invoke(message, string.Empty, type);
	}

	public static class Handheld
	{
		public static void Vibrate() => Debug.Log("Handheld.Vibrate");
	}

	public class AndroidJavaClass
	{
		readonly string className;

		public AndroidJavaClass(string className) => this.className = className;

		public void CallStatic(string methodName, params object[] args) =>
			Debug.Log("AndroidJavaClass " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public static class WWW
	{
		/// <summary>URL-escapes the text, spaces as '+', as Unity's WWW does.</summary>
		public static string EscapeURL(string text) => WebUtility.UrlEncode(text);
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed width, where Unity gives the current screen's.
		/// </summary>
		public static int width => 1280;
		public static int sleepTimeout { get; set; }
	}

	public enum CursorLockMode
	{
		None,
		Locked,
		Confined,
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
	}

	public static class Resources
	{
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
	}

	public static class RenderSettings
	{
		public static Color ambientSkyColor { get; set; }
		public static Color ambientEquatorColor { get; set; }
		public static Color ambientGroundColor { get; set; }
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter,
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>Nothing is drawn: the label is kept for Host.Labels, text and colour.</summary>
		public static void Label(Rect position, string text, GUIStyle style) => Host.drawing.Add((text, style.normal.textColor));
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the scenes that the start builds, and reads the log.</summary>
public static class Play
{
	public static readonly List<string> Log = new List<string>();

	static Play() => Application.logMessageReceived += (message, trace, type) => Log.Add(message);

	/// <summary>GamePlay, or the named scene, at the given saved level (none saved for 0), after its first frame; the log starts empty.</summary>
	public static Gameplay_Script_Handler Level(int level = 0, string scene = "GamePlay")
	{
		PlayerPrefs.DeleteAll();
		if (level != 0)
			PlayerPrefs.SetInt(GameConstants.LevelSelected, level);
		Scenes.Register();
		SceneManager.LoadScene(scene);
		Host.Step(0.02f);
		Log.Clear();
		Host.Step(0.02f);
		return Get("Gameplay_Script").GetComponent<Gameplay_Script_Handler>();
	}

	public static GameObject Get(string name) => Scenes.Get(name);

	/// <summary>Runs the start's commands, separated by ';'.</summary>
	public static void Do(string commands)
	{
		foreach (var command in commands.Split(';'))
			Program.Command(command.Trim());
	}

	/// <summary>An object built inactive, so that its scripts wake once the test has set their fields.</summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") => Scenes.Body(name, parent, tag, false);
}

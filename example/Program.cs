// The start: a console program that does the engine's part for the game. It builds each scene as it
// loads (Scenes), loads the loading scene, whose Loading script loads the gameplay scene, runs the
// frames and passes on the player's commands from standard input, one a line. The log is printed.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		GameConstants.SceneToLoad = GameConstants.GameScene;
		SceneManager.LoadScene(GameConstants.LoadingScene);
		Host.Step(0.02f);
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
		}
	}

	/// <summary>Carries out one command line; false once it is quit.</summary>
	public static bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? string.Empty : words[0])
		{
			case "quit":
				return false;
			case "wait":
				Host.Run(Seconds(words[1]));
				break;
			case "key":
				Host.Press(Enum.Parse<KeyCode>(words[1], true));
				Host.Step(0.02f);
				break;
			case "click":
				try
				{
					Active(words[1])?.GetComponent<Button>()?.onClick.Invoke();
				}
				catch (Exception e)
				{
					Debug.LogException(e); // as Unity's event system does, the game goes on
				}
				break;
			case "enter":
			case "exit":
				Trigger(words, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
				break;
			case "stay":
				for (int i = 0; i < Math.Round(Seconds(words[3]) / 0.02f); i++)
				{
					Trigger(words, "OnTriggerStay");
					Host.Step(0.02f);
				}
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "show":
				var shown = Scenes.Get(words[1]);
				Console.WriteLine(shown == null ? words[1] + ": none" : words[1] + ": active=" + shown.activeInHierarchy
					+ " text=" + shown.GetComponent<Text>()?.text + " fill=" + shown.GetComponent<Image>()?.fillAmount);
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		return true;
	}

	static float Seconds(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static GameObject Active(string name)
	{
		var found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("no active object named " + name);
		return found;
	}

	/// <summary>Delivers the trigger event to the first object from the second one's collider.</summary>
	static void Trigger(string[] words, string method)
	{
		var other = Active(words[2]);
		if (other != null)
			Active(words[1])?.SendMessage(method, other.GetComponent<Collider>());
	}
}

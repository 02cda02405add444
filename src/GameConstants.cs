/*
 * Holds scene names, PlayerPrefs keys and session flags as static fields shared across scenes.
 * Desitnation_Marker reads the LevelSelected key in Awake, and the static values last only for the
 * running session.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{
	public static string HomeScene = "MainMenu";
	public static string GameScene = "GamePlay";
	public static string LoadingScene = "LoadingScene";

	public static string SceneToLoad;
	public static int CurrentLevel;

	public static bool unlockNextLevel;
	public static bool isWatchVideoLevel;


	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string LevelsStars = "LevelsStars";
	public static string LevelSelected = "LevelSelected";

	public static int TotalLevels = 10;

	public static bool IsTructorToolAttached = false;

}

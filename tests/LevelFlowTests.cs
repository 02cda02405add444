/*
 * Drives the gameplay scene through pausing, restarting, going home, failing, completing, moving
 * to the next level and the rating prompt. Each test loads a saved level with Play.Level, which
 * clears PlayerPrefs and the log first, so no test inherits another's progress. It then gives
 * input through Play.Do or calls the handler's dialog methods directly. Results are read from
 * dialog visibility, Time.timeScale, the tractor's Rigidbody, saved prefs and the captured log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelFlowTests
{
	/// <summary>
	/// Read fresh on each use, so an assertion sees whether the vehicles are held at that moment:
	/// pausing and failing expect a kinematic tractor, and resuming expects it to move again.
	/// </summary>
	static bool Kinematic => Play.Get("Tractor").GetComponent<Rigidbody>().isKinematic;

	[Fact]
	public void EscapeOrPauseButtonPausesAndResumeUndoesIt()
	{
		var gsh = Play.Level(1);
		// The 8-second wait outlasts the objective dialog. The 3 seconds after OK let the Pause
		// button come back before Escape opens the menu.
		Play.Do("wait 8; click OK; wait 3; key Escape");
		// Pausing leaves timeScale near zero rather than exactly zero, and the Pause button hides
		// while its menu is open.
		Assert.True(Time.timeScale < 0.001f && Kinematic && gsh.Alldialogs.PauseMenu.activeSelf && !Play.Get("Pause").activeSelf);
		Play.Do("click Resume");
		Assert.True(Time.timeScale == 1 && !Kinematic && !gsh.Alldialogs.PauseMenu.activeSelf && Play.Get("Pause").activeSelf);
		// The on-screen Pause button must reach the same held, menu-open state as Escape.
		Play.Do("click Pause");
		Assert.True(Kinematic && gsh.Alldialogs.PauseMenu.activeSelf);
	}

	[Fact]
	public void RestartReloadsTheSceneAndHomeLoadsTheMainMenu()
	{
		var gsh = Play.Level(1);
		Play.Do("key Escape; click Restart; wait 0.02");
		// The old handler compares equal to null because the reload destroyed it, while a new
		// handler exists; timeScale must be back to 1 after the pause.
		Assert.True(gsh == null && Object.FindObjectOfType<Gameplay_Script_Handler>() && Time.timeScale == 1);
		Play.Do("key Escape; click Home; wait 0.02");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Null(Object.FindObjectOfType<Gameplay_Script_Handler>());
	}

	[Fact]
	public void FailHoldsTheVehiclesVibratesAndOpensTheFailDialog()
	{
		var gsh = Play.Level(1);
		// Called directly, so the test checks the fail outcome without staging a failure.
		gsh.level_fail_dailoug();
		// Vibration is observed as a log line, since the host writes platform calls to the log.
		Assert.True(Kinematic && gsh.Alldialogs.levelFailed.activeSelf && Play.Log.Contains("Handheld.Vibrate"));
	}

	[Fact]
	public void CompletingTheHighestUnlockedLevelUnlocksTheNext()
	{
		var gsh = Play.Level(2);
		// As the test name puts it, saved level 2 with a count of 3 is the highest unlocked level,
		// so completing it raises the count to 4.
		PlayerPrefs.SetInt(GameConstants.LevelsUnlocked, 3);
		gsh.level_complete_dailoug();
		Assert.Equal((4, 2), (PlayerPrefs.GetInt(GameConstants.LevelsUnlocked), PlayerPrefs.GetInt(GameConstants.LevelsStars)));
		Assert.True(gsh.Alldialogs.levelComplete.activeSelf && gsh.NextButton.activeSelf && !gsh.map.activeSelf);
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksAndTheLastHidesNext()
	{
		var gsh = Play.Level(1);
		// Level 1 is below the highest unlocked level, so the count of 5 stays unchanged.
		PlayerPrefs.SetInt(GameConstants.LevelsUnlocked, 5);
		gsh.level_complete_dailoug();
		Assert.Equal(5, PlayerPrefs.GetInt(GameConstants.LevelsUnlocked));
		// Level 9 with a count of 10 keeps the count at 10 and hides Next, the last-level case.
		gsh = Play.Level(9);
		PlayerPrefs.SetInt(GameConstants.LevelsUnlocked, 10);
		gsh.level_complete_dailoug();
		Assert.Equal(10, PlayerPrefs.GetInt(GameConstants.LevelsUnlocked));
		Assert.False(gsh.NextButton.activeSelf);
	}

	[Fact]
	public void TheFirstFailOrCompleteOfASceneWins()
	{
		var gsh = Play.Level(1);
		gsh.level_fail_dailoug();
		// The second call is ignored because the fail dialog already came first.
		gsh.level_complete_dailoug();
		Assert.True(gsh.Alldialogs.levelFailed.activeSelf && !gsh.Alldialogs.levelComplete.activeSelf);
		// The default of 1 makes a missing key read the same as an unchanged count, so failing
		// unlocks nothing.
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.LevelsUnlocked, 1));
		gsh = Play.Level(1);
		gsh.level_complete_dailoug();
		gsh.level_fail_dailoug();
		Assert.True(!gsh.Alldialogs.levelFailed.activeSelf && gsh.Alldialogs.levelComplete.activeSelf);
		// Play.Level cleared the log when this second scene loaded, so exactly one vibration
		// belongs to it.
		Assert.Single(Play.Log, "Handheld.Vibrate");
	}

	[Fact]
	public void NextSavesTheNextLevelAndReloads()
	{
		Play.Level(2).level_complete_dailoug();
		Play.Do("click Next; wait 0.04");
		Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.LevelSelected));
		// The reloaded scene reads the saved level back as its current level.
		Assert.Equal(3, Object.FindObjectOfType<Gameplay_Script_Handler>().currentLevel);
	}

	[Fact]
	public void RateDialogOpensOnceAtLevelThreeAndNotNowShowsComplete()
	{
		var gsh = Play.Level(3);
		gsh.level_complete_dailoug();
		// The first completion of level 3 shows the rate dialog in place of the complete dialog.
		Assert.True(gsh.rate_us_dialoug.activeSelf && !gsh.Alldialogs.levelComplete.activeSelf);
		Play.Do("click Rate");
		Assert.Contains("Application.OpenURL " + ConsoliAds.Instance.RateUsURL(), Play.Log);
		Play.Do("click NotNow");
		Assert.True(!gsh.rate_us_dialoug.activeSelf && gsh.Alldialogs.levelComplete.activeSelf);
		// The pref command overwrites the level Next just saved, so the reload comes up at level 3
		// again; there is no Play.Level reset, so prefs from the first round are kept.
		Play.Do("click Next; pref LevelSelected 3; wait 0.04");
		Object.FindObjectOfType<Gameplay_Script_Handler>().level_complete_dailoug();
		// The objects are looked up again because gsh belongs to the destroyed scene; the rate
		// dialog must not return.
		Assert.True(!Play.Get("RateUs").activeSelf && Play.Get("LevelComplete").activeSelf);
	}

	[Fact]
	public void StartLevelWithCowPutsTheCowAtTheStartForTheFarmerCamera()
	{
		var gsh = Play.Level(2);
		gsh.StartLevelWithCow();
		// Levels is indexed by the saved level, so level 2 uses Levels[2].
		Assert.Equal(gsh.Levels[2].startingLocation.position, gsh.CowPrefeb.transform.position);
		Assert.Same(gsh.CowPrefeb.transform, gsh.Farmercamera.GetComponent<SmoothFollow>().target);
		Assert.True(gsh.CowPrefeb.activeSelf && gsh.Farmercamera.activeSelf && Play.Get("FarmerControls").activeSelf);
	}

	[Fact]
	public void SoundManagerPlaysMusicClicksAndLevelEndSounds()
	{
		Play.Level(1);
		var sound = SoundManager_Script._instance;
		// The gameplay music clip plays from the first frames, and no click has sounded yet.
		Assert.True(sound.musicSource.isPlaying && sound.musicSource.clip == sound.gpSound && !sound.clickSource.isPlaying);
		Play.Do("key Escape");
		// Escape plays a click and stops the music while paused.
		Assert.True(sound.clickSource.isPlaying && !sound.musicSource.isPlaying);
		Play.Do("click Resume");
		Assert.True(sound.musicSource.isPlaying);
		Object.FindObjectOfType<Gameplay_Script_Handler>().level_complete_dailoug();
		// Completing a level swaps the music for the level-end clip.
		Assert.True(sound.levelEndSource.isPlaying && sound.levelEndSource.clip == sound.levelComplete && !sound.musicSource.isPlaying);
		Play.Do("click Next");
		Assert.False(sound.levelEndSource.isPlaying);
	}
}

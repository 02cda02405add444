/*
 * Checks how a level comes up. The loading scene hands over to GamePlay. The saved level picks
 * which level object, player, camera, controls and city environment are active, and the objective
 * dialog types its text out before OK shows the map.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelStartTests
{
	[Fact]
	public void LoadingSceneLoadsTheSceneToLoad()
	{
		Scenes.Register();
		// timeScale is process-wide, and a paused test can leave it near zero, so it is reset
		// before the loading scene runs on game time.
		Time.timeScale = 1;
		GameConstants.SceneToLoad = GameConstants.GameScene;
		SceneManager.LoadScene(GameConstants.LoadingScene);
		Host.Run(0.1f);
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Assert.True(Object.FindObjectOfType<Gameplay_Script_Handler>().enabled);
		// After 0.1 s the loading scene has finished, and nothing named Loading is left.
		Assert.Null(GameObject.Find("Loading"));
	}

	[Fact]
	public void FirstLevelStartsWithTheFarmerAtItsStart()
	{
		// No level is saved, so the first level object is the active one and Levels[0] gives the
		// farmer's start.
		var gsh = Play.Level();
		Assert.Equal(new[] { true, false, false }, gsh.Levels.Take(3).Select(l => l.levelObject.activeSelf));
		Assert.Equal(gsh.Levels[0].startingLocation.position, gsh.FarmerPrefab.transform.position);
		Assert.True(gsh.FarmerPrefab.activeInHierarchy && gsh.Farmercamera.activeSelf && Play.Get("Forward").activeInHierarchy);
		Assert.False(gsh.vehicleControls.activeSelf);
		// The static counts and the instance totals start equal: 3 bump patches and 4 wheat crops.
		Assert.Equal((3f, 3f, 4f, 4f), (Gameplay_Script_Handler.BumpPatchCounts, gsh.totalBumpPatchCounts, Gameplay_Script_Handler.WheatCropsCount, gsh.totalWheatCropsCount));
	}

	[Fact]
	public void LaterLevelsStartWithTheTractorAndLevelFourShowsTheCity()
	{
		var gsh = Play.Level(1);
		var tractor = Play.Get("Tractor");
		Assert.True(gsh.vehicleControls.activeSelf && gsh.Rcc_camera.activeSelf && !gsh.FarmerPrefab.activeSelf);
		Assert.False(tractor.GetComponent<Rigidbody>().isKinematic);
		Assert.Same(tractor.transform, gsh.Rcc_camera.GetComponent<SmoothFollow>().target);
		Assert.False(gsh.CityEnv.activeSelf);
		// Only level 4 turns on the city environment.
		Assert.True(Play.Level(4).CityEnv.activeSelf);
	}

	[Fact]
	public void ObjectiveTypesTheLevelsTextThenOkShowsMapAndControls()
	{
		var gsh = Play.Level(2);
		Host.Run(1);
		Assert.True(gsh.Alldialogs.levelObjective.activeSelf);
		// After 1 s only the first letter has been typed.
		Assert.Equal("F", gsh.objectiveText.text);
		// Each further character takes about 0.08 s, so running the text's length times 0.08 s
		// covers the rest.
		Host.Run(gsh.Levels[2].ObjectiveText.Length * 0.08f);
		Assert.Equal(gsh.Levels[2].ObjectiveText, gsh.objectiveText.text);
		Play.Do("click OK");
		Assert.True(gsh.map.activeSelf && !gsh.objective_dailoug.activeSelf && !Play.Get("Pause").activeSelf);
		// The Pause button comes back only after about 2 s past OK.
		Host.Run(2);
		Assert.True(Play.Get("Pause").activeSelf);
	}
}

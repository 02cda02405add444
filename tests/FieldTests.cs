/*
 * Checks the field and route triggers through the Play helper. Marker builds a Desitnation_Marker
 * zone wired to newly made UI and effect objects under a chosen saved level and mode. Trail builds
 * a TriggerForTrail in Level01 next to the tractor's wheel, and On makes an object and switches it
 * on. Tests drive enter, stay, exit and wait steps through Play.Do. They then read fill amounts,
 * texts, timer values, static counts and whether the level-complete dialog is active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FieldTests
{
	static GameObject On(string name)
	{
		var made = Play.Make(name);
		made.SetActive(true);
		return made;
	}

	/// <summary>A marker zone of that name in the gameplay scene, read as the given saved level and mode.</summary>
	static Desitnation_Marker Marker(string name, int level, int mode = 1)
	{
		// Levels 10 and up load level 1's scene while the saved level is still the real one. For
		// example, Marker("Gate", 11) plays level 1 but saves 11.
		var gsh = Play.Level(level < 10 ? level : 1);
		// The prefs are written after Play.Level and before the zone is activated, so the marker's
		// scripts, which wake only when the zone becomes active, read this level and mode.
		PlayerPrefs.SetInt(GameConstants.LevelSelected, level);
		PlayerPrefs.SetInt("mode_selected", mode);
		var zone = Play.Make(name);
		var marker = zone.AddComponent<Desitnation_Marker>();
		(marker.finalParkingSpot, marker.arrowPointer, marker.totalMarkers) = (new[] { zone }, zone.AddComponent<Arrowm>(), 3);
		(marker.Parking_filler_bg, marker.parking_front) = (Play.Make("FillerBg"), Play.Make("Filler").AddComponent<Image>());
		(marker.description, marker.plusTimeText) = (On("Steps").AddComponent<Text>(), On("PlusTime").AddComponent<Text>());
		(marker.hintText, marker.timeObj, marker.timeScript) = (Play.Make("Hint").AddComponent<Text>(), On("TimeObj"), Play.Make("Timer").AddComponent<TimeScript>());
		(marker.progressBarBg, marker.progressBar, marker.WaterParticles, marker.SeedParticle) = (Play.Make("BarBg"), Play.Make("Bar"), Play.Make("Water"), Play.Make("Seed"));
		marker.timeObj.AddComponent<Animator>();
		marker.progressBar.AddComponent<Image>();
		(marker.timeScript.TimerVal, marker.parking_front.fillAmount) = (100, 0);
		marker.rcc_V3Controller = Play.Get("Tractor").GetComponent<RCC_CarControllerV3>();
		zone.SetActive(true);
		return marker;
	}

	[Fact]
	public void BladeClearsCropsAndBumpsAndTheirCountsDrop()
	{
		Play.Level(5);
		// The blade gets its harvest script after On has activated it, so AddComponent wakes the
		// script at once.
		On("Blade").AddComponent<harvest>();
		Play.Do("wait 0.02; enter Blade bumps1; enter Blade crops");
		Assert.False(Play.Get("bumps1").activeSelf || Play.Get("crop1").activeSelf);
		// The two statics on Gameplay_Script_Handler are read as one pair after one bump patch and
		// the crops are cleared.
		Assert.Equal((2f, 3f), (Gameplay_Script_Handler.BumpPatchCounts, Gameplay_Script_Handler.WheatCropsCount));
	}

	[Fact]
	public void FinalMeterFillsWhileTheVehicleStaysAndCompletesWhenFull()
	{
		var marker = Marker("Final", 1);
		// Four and a half seconds in the zone plus 0.4 s fill the meter and open the
		// level-complete dialog.
		Play.Do("enter Final Tractor; stay Final Tractor 4.5; wait 0.4");
		Assert.True(marker.Parking_filler_bg.activeSelf && marker.gsh.Alldialogs.levelComplete.activeSelf);
	}

	[Fact]
	public void FinalMeterResetsOnLeavingAndEnteringAndCompletesOnlyWhenFull()
	{
		var marker = Marker("Final", 1);
		Play.Do("enter Final Tractor; stay Final Tractor 2");
		// Two seconds fill between 0.4 and 0.5, so a full meter takes about four to five seconds.
		Assert.InRange(marker.parking_front.fillAmount, 0.4f, 0.5f);
		Play.Do("exit Final Tractor");
		Assert.True(marker.parking_front.fillAmount == 0 && !marker.Parking_filler_bg.activeSelf);
		// Time spent before a fresh enter is wiped by it: entering resets the fill to 0. Four more
		// seconds then fall short of full, so no completion.
		Play.Do("stay Final Tractor 2; enter Final Tractor");
		Assert.Equal(0, marker.parking_front.fillAmount);
		Play.Do("stay Final Tractor 4; wait 1");
		Assert.False(marker.gsh.Alldialogs.levelComplete.activeSelf);
	}

	[Fact]
	public void LevelarZoneFillsFromBumpsClearedAndPlowerZoneFromCrops()
	{
		var marker = Marker("glowLevelar", 8);
		// The tractor is given a speed before it stays in the levelar zone.
		Play.Get("Tractor").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		Play.Get("bumps1").SetActive(false);
		Play.Do("stay glowLevelar Tractor 0.02; wait 1");
		// With bumps1 of bumps1–bumps3 switched off, the fill reads 1/3 to four decimals. The seed
		// particles show but the level is not complete until the other two are off.
		Assert.Equal(1f / 3, marker.parking_front.fillAmount, 4);
		Assert.True(marker.SeedParticle.activeSelf && !marker.gsh.Alldialogs.levelComplete.activeSelf);
		Play.Get("bumps2").SetActive(false);
		Play.Get("bumps3").SetActive(false);
		Play.Do("stay glowLevelar Tractor 0.02; wait 0.4");
		Assert.True(marker.gsh.Alldialogs.levelComplete.activeSelf);
		// Level 5's plower zone completes once crop1 to crop4 are all off.
		marker = Marker("glowPlower", 5);
		for (int i = 1; i <= 4; i++)
			Play.Get("crop" + i).SetActive(false);
		Play.Do("stay glowPlower Tractor 0.02; wait 0.4");
		Assert.True(marker.gsh.Alldialogs.levelComplete.activeSelf);
	}

	[Fact]
	public void CheckpointsGuideCountStepsAddBonusTimeAndShowProgress()
	{
		var marker = Marker("cp1", 2);
		Play.Do("enter cp1 Tractor");
		// In level 2, mode 1, cp1 hints to fuel up and hides its zone.
		Assert.True(marker.hintText.text.StartsWith("Fuel up") && !marker.gameObject.activeSelf);
		marker = Marker("cp", 2, 2);
		On("Jeep2");
		Play.Do("enter cp Jeep2");
		// In mode 2, passing cp shows step 2/3 and +8. Half a second later the timer has gone from
		// 100 to 108.
		Assert.Equal(("2/3", "+8"), (marker.description.text, marker.plusTimeText.text));
		Play.Do("wait 0.5");
		Assert.Equal(108, marker.timeScript.TimerVal);
		marker = Marker("cp1", 4);
		Play.Do("enter cp1 Tractor");
		// Level 4's cp1 must start its routine without the log reporting that it couldn't be
		// started.
		Assert.DoesNotContain(Play.Log, line => line.Contains("couldn't be started"));
		marker = Marker("cp3", 4);
		Play.Do("enter cp3 Tractor; wait 0.1");
		// At level 4's cp3, the progress bar is full after 0.1 s and hidden by 0.4 s, and the hint
		// then points to the destination.
		Assert.True(marker.progressBar.activeSelf && marker.progressBar.GetComponent<Image>().fillAmount == 1);
		Play.Do("wait 0.3");
		Assert.False(marker.progressBar.activeSelf);
		Assert.Equal("Now take this trailer at the destination !", marker.hintText.text);
	}

	[Fact]
	public void HazardsWarnAndTheCityMeshIsIgnoredButNeitherCountsAsACheckpoint()
	{
		var marker = Marker("cp1", 4);
		On("City-1_MeshPart");
		On("brl1");
		Play.Do("enter cp1 City-1_MeshPart");
		// The city mesh is ignored: the zone stays and no hint shows. The barrel only warns. Only
		// the tractor then clears the checkpoint.
		Assert.True(marker.gameObject.activeSelf && !marker.hintText.gameObject.activeSelf);
		Play.Do("enter cp1 brl1");
		Assert.True(marker.gameObject.activeSelf && marker.hintText.text == "Be careful !");
		Play.Do("enter cp1 Tractor");
		Assert.False(marker.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(1, 100)]
	[InlineData(2, 120)]
	public void BonusTimeIsAddedOnlyInModeTwo(int mode, float timeLeft)
	{
		var marker = Marker("Gate", 11, mode);
		On("cp1");
		Play.Do("enter Gate cp1; wait 0.5");
		// At gate level 11, both modes show +20 and step 1/3, but only mode 2 adds the time: 100
		// stays 100 in mode 1 and becomes 120 in mode 2.
		Assert.Equal((timeLeft, "+20", "1/3"), (marker.timeScript.TimerVal, marker.plusTimeText.text, marker.description.text));
	}

	[Fact]
	public void SnowSetsDriftAndTheFinalStepCompletesTheLevel()
	{
		var marker = Marker("Gate", 14);
		// The behaviour type starts at Simulator so the switch to Drift on snowTrue is visible.
		RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
		On("snowTrue");
		On("Final");
		Play.Do("enter Gate snowTrue");
		Assert.Equal(RCC_Settings.BehaviorType.Drift, RCC_Settings.Instance.behaviorType);
		Play.Do("enter Gate Final; wait 0.4");
		Assert.True(marker.description.text == "Final" && marker.gsh.Alldialogs.levelComplete.activeSelf);
	}

	/// <summary>A trail trigger in the scene Level01, its bar's Start run, the plough and the tractor's wheel beside it.</summary>
	static TriggerForTrail Trail()
	{
		var gsh = Play.Level(1, "Level01");
		var trail = Play.Make("Trail").AddComponent<TriggerForTrail>();
		(trail.Trailender, trail.task_bar, trail.Snow_particles, trail.gp_script) = (Play.Make("TrailEnd"), On("TaskBar"), Play.Make("Snow"), gsh);
		// The wheel is added to the tractor, whose rpm the tests then set by hand.
		trail.Wheel = Play.Get("Tractor").AddComponent<WheelCollider>();
		trail.gameObject.SetActive(true);
		On("glowPlower");
		// A short wait lets the trail and task bar scripts start before the test's steps.
		Play.Do("wait 0.02");
		return trail;
	}

	[Fact]
	public void TaskBarWidensEachSecondAndCompletesPast190()
	{
		var trail = Trail();
		trail.Wheel.rpm = 5;
		Play.Do("enter Trail glowPlower; wait 1");
		// The bar's scale starts at 1 (the stub's Transform default) and grows 10 in one second at
		// 5 rpm, giving 11.
		Assert.True(trail.task_bar.transform.localScale.x == 11 && trail.Snow_particles.activeSelf && trail.Trailender.activeSelf);
		// From 185, one second later (195) is not yet complete; two seconds later it is.
		trail.task_bar.transform.localScale = new Vector3(185, 1, 1);
		Play.Do("wait 1");
		Assert.False(trail.gp_script.Alldialogs.levelComplete.activeSelf);
		Play.Do("wait 1");
		Assert.True(trail.gp_script.Alldialogs.levelComplete.activeSelf);
	}

	[Fact]
	public void TaskBarGrowsOnlyWhileTheWheelTurnsWithThePlayerOrPloughInside()
	{
		var trail = Trail();
		Play.Do("enter Trail glowPlower; wait 1; exit Trail glowPlower");
		trail.Wheel.rpm = 5;
		Play.Do("wait 1");
		// With the plough gone, the bar stays at 1 and the snow and trail end stay off, even with
		// the wheel turning.
		Assert.True(trail.task_bar.transform.localScale.x == 1 && !trail.Snow_particles.activeSelf && !trail.Trailender.activeSelf);
		Play.Make("Walker", tag: "Player").SetActive(true);
		Play.Do("enter Trail Walker; wait 1");
		// An object tagged Player in the trigger also grows the bar, 1 to 11 in one second.
		Assert.Equal(11, trail.task_bar.transform.localScale.x);
	}
}

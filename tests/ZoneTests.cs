/*
 * Covers the gameplay pieces that end or change a level from outside the handler: the two timer
 * scripts, the destination and fail zones, the city trigger, the camera setup that sizes the
 * follow camera and fails on water, and the weather picker. Tests build the pieces against a
 * loaded level 1 and read the handler's complete and fail dialogs, label text and colour, the
 * follow camera's distance and height, and render settings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class ZoneTests
{
	[Fact]
	public void TimeScriptStandardCountsUpAndFailsAtTheEndOfTime()
	{
		var gsh = Play.Level(1);
		var tictoc = Play.Make("TICTOC");
		tictoc.AddComponent<AudioSource>();
		// An active TICTOC object with an AudioSource lets the test observe the warning sound.
		tictoc.SetActive(true);
		var clock = Play.Make("Clock");
		var timer = clock.AddComponent<TimeScriptStandard>();
		(timer.Minutes, timer.Seconds, timer.gsh) = (8, 28, gsh);
		timer.timeText = clock.AddComponent<Text>();
		var left = timer.TimeTextRem = Play.Make("TimeLeft", clock).AddComponent<Text>();
		left.gameObject.SetActive(true);
		clock.SetActive(true);
		Host.Run(1);
		// Counting up from 8:28, one second gives 00:08:29, while the remaining label reads 31
		// seconds.
		Assert.Equal(("00:08:29", "00 : 31"), (timer.timeText.text, left.text));
		Assert.False(left.color.Equals(Color.red) || tictoc.GetComponent<AudioSource>().isPlaying);
		Host.Run(1);
		// A second later the remaining label turns red and the tick sound plays.
		Assert.True(left.color.Equals(Color.red) && tictoc.GetComponent<AudioSource>().isPlaying);
		Host.Run(1);
		// After another second the remaining label is hidden.
		Assert.False(left.gameObject.activeSelf);
		Host.Run(28);
		// At 31 s in the level has not failed yet, but by 31.4 s it has.
		Assert.False(gsh.Alldialogs.levelFailed.activeSelf);
		Host.Run(0.4f);
		Assert.True(gsh.Alldialogs.levelFailed.activeSelf);
	}

	[Fact]
	public void TimeScriptRunningOutFailsTheLevelOnce()
	{
		var gsh = Play.Level(1);
		// Added to an already active object; the fields are set on the next line, before the first
		// frame runs.
		var timer = gsh.gameObject.AddComponent<TimeScript>();
		(timer.TimerText, timer.TimerVal) = (gsh.gameObject.AddComponent<Text>(), 2);
		Host.Run(1);
		Assert.False(gsh.Alldialogs.levelFailed.activeSelf);
		Host.Run(2);
		Assert.True(gsh.Alldialogs.levelFailed.activeSelf);
		// The dialog opened once, with a single vibration, even though the timer kept running past
		// zero.
		Assert.Single(Play.Log, "Handheld.Vibrate");
	}

	[Theory]
	[InlineData("Destination", "2.9")]
	[InlineData("FailZone", "1.9")]
	public void DestinationCompletesAndFailZoneFailsSecondsAfterAColliderEnters(string zone, string justBefore)
	{
		var gsh = Play.Level(1);
		var dialog = zone == "Destination" ? gsh.Alldialogs.levelComplete : gsh.Alldialogs.levelFailed;
		// Destination completes 3 s after contact and FailZone fails after 2 s; justBefore sits
		// 0.1 s short of each, and the extra 0.2 s passes it.
		Play.Do("enter " + zone + " Tractor; wait " + justBefore);
		Assert.False(dialog.activeSelf);
		Play.Do("wait 0.2");
		Assert.True(dialog.activeSelf);
	}

	[Fact]
	public void EnvironmentTriggerShowsTheCity()
	{
		var gsh = Play.Level(1);
		var zone = Play.Make("CityZone");
		// The city reference is set before the zone is activated.
		zone.AddComponent<enviornmentVisibiltyScript>().city = gsh.CityEnv;
		zone.SetActive(true);
		Play.Do("enter CityZone Tractor");
		Assert.True(gsh.CityEnv.activeSelf);
	}

	[Fact]
	public void CameraConfigSizesTheFollowCameraFromTheVehicleLengthAndWaterFails()
	{
		var gsh = Play.Level(1);
		var car = Play.Make("Car");
		car.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, new Vector3(2, 1, 4));
		// The two body renderers together span z from −2 to 3, a length of 5, against which
		// distance 5.5 and height 1.75 are expected.
		Play.Make("Body", car).AddComponent<Renderer>().bounds = new Bounds(new Vector3(0, 0, 1), new Vector3(2, 1, 4));
		var smoke = Play.Make("Smoke", car);
		// Much larger bounds on a particle object; the expected sizes still match the body alone.
		smoke.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, new Vector3(50, 50, 50));
		smoke.AddComponent<ParticleSystem>();
		Play.Get("Body").SetActive(true);
		smoke.SetActive(true);
		car.AddComponent<RCC_CameraConfig>();
		car.SetActive(true);
		var follow = gsh.Rcc_camera.GetComponent<SmoothFollow>();
		Assert.Equal(5.5f, follow.distance, 4);
		Assert.Equal(1.75f, follow.height, 4);
		Play.Make("Lake", tag: "water").SetActive(true);
		// The car touching an object tagged water fails the level.
		Play.Do("enter Car Lake");
		Assert.True(gsh.Alldialogs.levelFailed.activeSelf);
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(1, false)]
	public void WeatherSetsSkyboxesAndAmbientAndRainsOnlyWhenRainy(int seed, bool rainy)
	{
		Play.Level(1);
		var sky = Play.Make("Sky");
		var weather = sky.AddComponent<WeatherSystem>();
		weather.Rain = Play.Make("Rain", sky);
		weather.weathers = new[] { WeatherSystem.WeatherType.Sunny, WeatherSystem.WeatherType.Rainy }.Select(type =>
			new WeatherSystem.Weather { weatherType = type, skybox = new Material(), skyGradient = new Color(0, 0, (int)type) }).ToArray();
		sky.AddComponent<Skybox>();
		// With two weathers, seed 2 picks Rainy and seed 1 picks Sunny; the blue channel of each
		// gradient holds its type value, so the colours differ.
		Random.InitState(seed);
		sky.SetActive(true);
		// One frame lets the weather apply the skybox, ambient colour and rain.
		Host.Step(0.02f);
		var picked = weather.weathers[rainy ? 1 : 0];
		Assert.Same(picked.skybox, sky.GetComponent<Skybox>().material);
		Assert.Equal(picked.skyGradient, RenderSettings.ambientSkyColor);
		Assert.Equal(rainy, weather.Rain.activeSelf);
	}
}

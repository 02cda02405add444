/*
 * Checks that TimeScript counts down in minutes and seconds and freezes when stopped, and that
 * Tweening reaches its target position within 0.2 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerAndTweenTests
{
	[Fact]
	public void TimeScriptCountsDownAsMinutesAndSecondsAndStopFreezesIt()
	{
		Play.Level();
		var clock = Play.Make("Clock");
		var timer = clock.AddComponent<TimeScript>();
		(timer.TimerText, timer.TimerVal, timer.mm_ss) = (clock.AddComponent<Text>(), 125, true);
		clock.SetActive(true);
		Host.Run(1);
		Assert.Equal("02:04", timer.TimerText.text);
		Host.Run(1);
		Assert.Equal("02:03", timer.TimerText.text);
		// Once stopped, the text keeps its last value however long the timer runs.
		timer.Stop = true;
		Host.Run(2);
		Assert.Equal("02:03", timer.TimerText.text);
	}

	[Fact]
	public void TweeningMovesTheObjectToItsTargetPosition()
	{
		Play.Level();
		var moving = Play.Make("Moving");
		moving.AddComponent<Tweening>().TargetPosition = new Vector3(3, 1, 2);
		moving.SetActive(true);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(3, 1, 2), moving.transform.position);
	}
}

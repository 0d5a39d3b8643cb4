/*
 * Each test loads a level and then issues the commands a player would type. Prefs saved before the
 * load stand for choices made earlier in the menu. Waits run 50 frames of 0.02 s per second, so
 * the numbers below follow from per-frame steps. Assertions read component fields found through
 * the scene's tags.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static CarControllerV2 Car()
	{
		return Find<CarControllerV2>("Player");
	}

	static float Heading()
	{
		return Car().transform.rotation.eulerAngles.y;
	}

	[Fact]
	public void TheSavedCarSpawnsAndTheCameraFollowsItAtItsDiagonal()
	{
		PlayerPrefs.SetInt("Cars", 1);
		Run("load Level 1", "axis Vertical 1", "wait 1");
		Assert.Equal("Car 2", Car().gameObject.name);
		CamManager cam = Find<CamManager>("MainCamera");
		Assert.Equal(7, cam.dist, 3);
		// With a heading of 0, forward is +z, so the camera sits 7 back in z. Its y of 3 is the
		// high-view height above a car at y 0.
		Assert.Equal(Car().transform.position.z - 7, cam.transform.position.z, 3);
		Assert.Equal(3, cam.transform.position.y);
	}

	[Fact]
	public void TheCameraButtonSwapsLowAndHighViewAndResetReloads()
	{
		// Taps are tested by GUI.Button against screen rectangles. This point switches the view,
		// and the point 1100 100 reloads the level.
		Run("load Level 1", "tap 1100 300");
		CamManager cam = Find<CamManager>("MainCamera");
		Assert.Equal(0.8f, cam.camHeightDump);
		Run("tap 1100 300");
		Assert.Equal(3f, cam.camHeightDump);
		Assert.Contains("loaded Level 1", Run("tap 1100 100"));
	}

	[Fact]
	public void GasMovesTheEasedButtonsTurnAndTheBrakeSlows()
	{
		PlayerPrefs.SetInt("Control", 2);
		Run("load Level 1", "axis Vertical 1", "wait 1");
		// At full gas each frame adds (1×10 − 2)×0.02 = 0.16 to Speed, so about 50 frames give
		// roughly 8, below maxSpeed 20.
		Assert.True(Car().Speed > 7);
		Assert.True(Car().transform.position.z > 3);
		Run("press Right");
		// The button's input eases in: 0.1 after one frame and 1 after ten more.
		Assert.Equal(0.1f, Find<NGUIController>("Right").input, 3);
		Run("wait 0.2");
		Assert.Equal(1, Find<NGUIController>("Right").input);
		Assert.True(Heading() > 0);
		Run("release Right", "press Left", "wait 1");
		Assert.True(Heading() < 0);
		float speed = Car().Speed;
		Run("axis Vertical 0", "press BrakePedal", "wait 0.2");
		// With gas at 0, drag alone removes 0.04 a frame, only 0.4 over ten frames; the brake
		// pedal must supply the rest of the drop below speed − 1.
		Assert.True(Car().Speed < speed - 1);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void TheSavedControlModeShowsTheButtonsOrSteersByTheWheel(int mode, bool buttons)
	{
		PlayerPrefs.SetInt("Control", mode);
		Run("load Level 1", "axis Vertical 1", "axis Horizontal 1", "wait 1");
		Assert.Equal(buttons, GameObject.FindGameObjectWithTag("Left") != null);
		Assert.Equal(buttons, GameObject.FindGameObjectWithTag("Right") != null);
		// In mode 1 the Horizontal axis turns the car. In mode 2 steering comes from the buttons,
		// none of which is pressed, so the heading stays 0.
		Assert.Equal(!buttons, Heading() > 0);
	}

	[Fact]
	public void TheTimerStartsTwoSecondsInTurnsRedAtTenAndFailsAtZero()
	{
		Run("load Level 2", "wait 2");
		Text time = Find<Text>("Timer");
		// The clock starts two seconds after the load, so 30 is still showing here.
		Assert.Equal("Timer:30", time.text);
		Run("wait 19");
		Assert.Equal("Timer:11", time.text);
		Assert.Equal(Color.black, time.color);
		Run("wait 1.1");
		Assert.Equal(Color.red, time.color);
		Run("wait 10");
		Assert.Equal("Timer:0", time.text);
		Assert.StartsWith("Level Failed", Find<Counter>("Timer").LevelFail.text);
		// The failed level reloads two seconds after the clock reaches 0.
		Assert.Contains("loaded Level 2", Run("wait 2"));
	}

	[Fact]
	public void TheSpotShowsTheStopPointsAndAMovingCarDoesNotClear()
	{
		Run("load Level 1", "wait 0.02");
		Renderer spot = Find<Renderer>("ParkSpot");
		Assert.Equal(Color.yellow, spot.material.color);
		Run("enter CarStopPt1");
		Assert.Equal(Color.white, spot.material.color);
		Run("leave CarStopPt1");
		Assert.Equal(Color.yellow, spot.material.color);
		Run("axis Vertical 1", "wait 1", "enter CarStopPt1", "enter CarStopPt2", "wait 3");
		Assert.Equal(Color.green, spot.material.color);
		Assert.Equal("", Find<Counter>("Timer").LevelFail.text ?? "");
	}

	[Theory]
	[InlineData("Level 1", 25, 3, "LevelScene")]
	[InlineData("Level 1", 15, 2, "LevelScene")]
	[InlineData("Level 2", 7, 1, "Main_Menu")]
	[InlineData("Level 2", 3, 0, "Main_Menu")]
	public void AStoppedCarOnBothPointsClearsWithStarsByTimeLeft(string level, float timeLeft, int stars, string next)
	{
		Run("load " + level, "wait 0.02");
		Counter counter = Find<Counter>("Timer");
		// givenTime is overwritten after the load, so the star count follows the time left given
		// here: 25 gives 3, 15 gives 2, 7 gives 1 and 3 gives 0.
		counter.givenTime = timeLeft;
		Run("enter CarStopPt1", "enter CarStopPt2", "wait 2");
		Assert.Equal("Level Cleared", counter.LevelFail.text);
		Assert.Equal(stars, new[] { counter.s1, counter.s2, counter.s3 }.Count(s => s.enabled));
		Assert.Contains("loaded " + next, Run("wait 5"));
		Assert.Equal(1, PlayerPrefs.GetInt(level + " completed"));
	}

	[Fact]
	public void AConeHitTakesTwoSecondsOffAndShowsItsMarkerForTwoSeconds()
	{
		Run("load Level 1", "wait 0.02", "hit Cone");
		// Level 1 gives 60 seconds, and the hit takes 2 off.
		Assert.Equal(58, Find<Counter>("Timer").givenTime);
		Image marker = Find<cone>("Cone").coneGUI;
		Run("wait 1.9");
		Assert.True(marker.enabled);
		Run("wait 0.1");
		Assert.False(marker.enabled);
		// A second hit shows the marker again after the first has hidden it.
		Run("hit Cone", "wait 1");
		Assert.True(marker.enabled);
	}

	[Fact]
	public void ACrashStopsTheClockAndReloadsAfterThreeSeconds()
	{
		Run("load Level 1", "wait 2.5", "hit Destroy");
		Counter counter = Find<Counter>("Timer");
		float time = counter.givenTime;
		Assert.Equal(" Car Crashed !!! ", counter.LevelFail.text);
		Assert.DoesNotContain("loaded", Run("wait 2.9"));
		// The clock has not moved since the crash.
		Assert.Equal(time, counter.givenTime);
		Assert.Contains("loaded Level 1", Run("wait 0.1"));
	}

	[Fact]
	public void EscapeInALevelGoesToLevelSelect()
	{
		Run("load Level 1");
		Assert.Contains("loaded LevelScene", Run("key Escape"));
	}
}

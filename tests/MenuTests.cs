/*
 * GameTest resets the static prefs, axes and quit flag and registers the scenes again before each
 * test. It captures what the commands print, so tests can assert on the "loaded", "open" and
 * "quit" lines. Menu tests cover the main-menu keys, the saved control choice, the credits scroll
 * and the wrapping car select.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's commands as a player would type them, from a fresh start.
public abstract class GameTest
{
	/// <summary>
	/// Scene objects, routines and pressed keys are not cleared here. Each test's first command is
	/// a load, and that frame clears the scene and routines at its end.
	/// </summary>
	protected GameTest()
	{
		PlayerPrefs.saved.Clear();
		Input.axes.Clear();
		Application.quit = false;
		Scenes.Add();
	}

	// Returns what the commands printed.
	protected static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		// Each call replaces the console writer, so the returned text holds only this call's
		// output.
		Console.SetOut(output);
		foreach (string line in lines)
		{
			Program.Run(line);
		}
		return output.ToString();
	}

	protected static T Find<T>(string tag)
	{
		// Throws NullReferenceException when no active object has the tag.
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuKeysOpenEachScreenTheStorePagesAndQuit()
	{
		// Each load runs its own frame first, so the key is read by the freshly built menu.
		Assert.Contains("loaded LevelScene", Run("load Main_Menu", "key S"));
		Assert.Contains("loaded Credit Scene", Run("load Main_Menu", "key C"));
		Run("load Main_Menu");
		Assert.Contains("loaded Main_Menu", Run("key B"));
		Assert.Contains("apps/details?id=com.example.realbackyardparking", Run("key R"));
		Assert.Contains("apps/developer?id=Example+Studio", Run("key M"));
		GameObject canvas = Find<MainMenu>("Menu").canvas;
		Run("key V");
		Assert.False(canvas.activeSelf);
		Run("key V");
		Assert.True(canvas.activeSelf);
		Assert.Contains("quit", Run("key E"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void ControlChoiceIsSavedClosesTheWindowAndGreysItsButton()
	{
		// One frame runs Start on the settings script, which greys the button for the saved
		// choice.
		Run("load Main_Menu", "wait 0.02");
		Settings settings = Find<Settings>("Settings");
		// None saved means the steering wheel.
		Assert.False(settings.b1.interactable);
		Assert.True(settings.b2.interactable);
		Run("press Buttons");
		Assert.Equal(2, PlayerPrefs.GetInt("Control"));
		Assert.False(settings.window.activeSelf);
		Assert.True(settings.b1.interactable);
		Assert.False(settings.b2.interactable);
		Run("press Steer");
		Assert.Equal(1, PlayerPrefs.GetInt("Control"));
		Assert.False(settings.b1.interactable);
		Assert.True(settings.b2.interactable);
		Run("press Buttons", "load Main_Menu", "wait 0.02");
		Assert.True(Find<Settings>("Settings").b1.interactable);
		Assert.False(Find<Settings>("Settings").b2.interactable);
	}

	[Fact]
	public void CreditsRiseHoldAtEightHundredAndLeaveOnClickOrOnceHeldOnEscape()
	{
		Run("load Credit Scene", "wait 1");
		// The credits object is the first one the Credit Scene builder creates, and the scene is
		// emptied before the build.
		Transform credits = GameObject.scene[0].transform;
		Assert.Equal(50, credits.position.y);
		// Escape has no effect while the credits are still rising; it leaves only once they hold
		// at 800.
		Assert.DoesNotContain("loaded", Run("key Escape"));
		Run("wait 16");
		Assert.Equal(800, credits.position.y);
		Assert.Contains("loaded Main_Menu", Run("key Escape"));
		Run("load Credit Scene");
		Assert.Contains("loaded Main_Menu", Run("click"));
	}

	[Fact]
	public void EscapeInLevelSelectGoesBackToTheMainMenu()
	{
		Run("load LevelScene");
		Assert.Contains("loaded Main_Menu", Run("key Escape"));
	}

	[Fact]
	public void ArrowsChangeTheDisplayCarWrappingAtBothEndsAndSaveIt()
	{
		Run("load LevelScene", "key LeftArrow");
		// LeftArrow from the first car wraps around to the last.
		Assert.Equal("Display car 2", GameObject.FindGameObjectWithTag("PlayerDisplay").name);
		Assert.Equal(1, PlayerPrefs.GetInt("Cars"));
		Run("key RightArrow");
		Assert.Equal("Display car 1", GameObject.FindGameObjectWithTag("PlayerDisplay").name);
		Assert.Equal(0, PlayerPrefs.GetInt("Cars"));
		// Only one display car is active at a time; the other copies stay inactive.
		Assert.Single(GameObject.scene, g => g.activeSelf && g.tag == "PlayerDisplay");
	}
}

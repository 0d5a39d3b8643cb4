/*
 * Each scene is registered as a builder that Application.Frame runs after clearing the scene list.
 * The builders create tagged objects and fill in the fields that the game scripts read. Scripts
 * and tests look objects up by these tags, so the tag strings must match the ones they search for.
 * MadLevel.configuration gives the order of playable levels.
 */
using System;
using System.Collections.Generic;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

// The scenes, built in code as the engine would load them from the build.
public static class Scenes
{
	public static void Add()
	{
		Application.levels = new List<(string, Action)>
		{
			("Main_Menu", Menu),
			("LevelScene", LevelSelect),
			("Level 1", () => Level(60)),
			("Level 2", () => Level(30)),
			("Credit Scene", () => With<creditRoll>("Credits")),
		};
		// Only the two levels are listed, so from Level 1 a next level exists, and from Level 2
		// there is none; the tests expect LevelScene after the first and Main_Menu after the
		// second.
		MadLevel.configuration = new List<(string, MadLevel.Type)> { ("Level 1", MadLevel.Type.Level), ("Level 2", MadLevel.Type.Level) };
	}

	/// <summary>
	/// With the default "Untagged" tag, an object is not found by any tag the scripts or the
	/// Program commands use.
	/// </summary>
	static T With<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject(name, tag).AddComponent<T>();
	}

	// A prefab: not in play until copied.
	static GameObject Prefab(string name, string tag)
	{
		GameObject go = new GameObject(name, tag);
		// An inactive object is skipped by FindGameObjectWithTag and by the frame's script calls.
		// Copies made by Object.Instantiate start active, because a new GameObject defaults to
		// active and only the name, tag, transform and components are copied.
		go.SetActive(false);
		return go;
	}

	static void Menu()
	{
		With<MainMenu>("Menu", "Menu").canvas = new GameObject("Canvas");
		Settings settings = With<Settings>("Settings", "Settings");
		settings.window = new GameObject("Control window");
		settings.b1 = With<Button>("Steering wheel button", "Steer");
		settings.b2 = With<Button>("Buttons button", "Buttons");
		settings.b1.onClick = settings.Steer;
		settings.b2.onClick = settings.Buttons;
	}

	static void LevelSelect()
	{
		With<BackButtonScript>("Back").backLevel = "Main_Menu";
		With<CarSelect>("Car select").cars = new[] { Prefab("Display car 1", "PlayerDisplay"), Prefab("Display car 2", "PlayerDisplay") };
	}

	static GameObject Car(string name, float length, float width)
	{
		GameObject car = Prefab(name, "Player");
		// The size is width by 2 by length. Car 2's size (3, 2, 6) has magnitude 7, which is the
		// camera distance the tests expect for it.
		car.AddComponent<Renderer>().bounds.size = new Vector3(width, 2, length);
		car.AddComponent<CarControllerV2>();
		car.AddComponent<Exit>();
		return car;
	}

	static void Level(float givenTime)
	{
		// The order is the index that the saved "Cars" pref selects: 1 gives "Car 2" in the tests.
		With<CarSelected>("Spawn point").cars = new[] { Car("Car 1", 4, 2), Car("Car 2", 6, 3) };
		CarChange change = With<CamManager>("Camera", "MainCamera").gameObject.AddComponent<CarChange>();
		change.camSkin = new GUISkin();
		change.resetSkin = new GUISkin();
		GameObject timer = new GameObject("Timer", "Timer");
		timer.AddComponent<Text>();
		Counter counter = timer.AddComponent<Counter>();
		counter.givenTime = givenTime;
		counter.LevelFail = With<Text>("Level fail");
		counter.s1 = With<Image>("Star 1");
		counter.s2 = With<Image>("Star 2");
		counter.s3 = With<Image>("Star 3");
		With<Renderer>("Park spot", "ParkSpot");
		// These tags are the targets of the enter, leave and hit commands.
		foreach (string tag in new[] { "CarStopPt1", "CarStopPt2", "Destroy" })
		{
			With<Collider>(tag, tag);
		}
		foreach (string tag in new[] { "Left", "Right", "BrakePedal" })
		{
			With<NGUIController>(tag, tag);
		}
		// The cone's marker image is built as a separate untagged object.
		With<cone>("Cone", "Cone").coneGUI = With<Image>("Cone marker");
	}
}

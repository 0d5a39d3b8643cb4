using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The scenes, built in code as the engine would load them from the build.
public static class Scenes
{
	public static void Add()
	{
		Application.levels = new List<KeyValuePair<string, Action>>
		{
			new KeyValuePair<string, Action>("Main_Menu", Menu),
			new KeyValuePair<string, Action>("LevelScene", LevelSelect),
			new KeyValuePair<string, Action>("Credit Scene", () => With<creditRoll>("Credits")),
		};
	}

	static T With<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject(name, tag).AddComponent<T>();
	}

	// A prefab: not in play until copied.
	static GameObject Prefab(string name, string tag)
	{
		GameObject go = new GameObject(name, tag);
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
}

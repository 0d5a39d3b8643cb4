/*
 * The pending-load mechanism lets Main build Main_Menu before reading any input: the load only
 * records the index, and the frame that Run then steps builds the scene at its end. Input, GUI
 * taps, prefs and the scene list are all static engine state. Commands here write to that state
 * for one frame or send engine messages to tagged objects, and Application.Frame consumes the
 * state. The loop stops at end of input or once a script calls Application.Quit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds each scene, loads Main_Menu, then reads the player's input one
// command a line and runs a frame after each.
public static class Program
{
	public static void Main()
	{
		// Parsing "0.2" and formatting "0.00" use a dot as the decimal separator whatever the
		// machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Add();
		Run("load Main_Menu");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		// Words are split on single spaces, so words[0] is the command; arg joins the remaining
		// words back together so names like "Level 1" or "Credit Scene" survive.
		string[] words = line.Trim().Split(' ');
		string arg = string.Join(" ", words.Skip(1));
		// This is looked up before the command runs and is null outside a level; the ?. calls then
		// send nothing.
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		switch (words[0])
		{
			case "key":
				Input.keys.Add(Enum.Parse<KeyCode>(arg));
				break;
			case "click":
				Input.mouse = true;
				break;
			case "tap":
				GUI.tap = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "press":
			case "release":
				GameObject.FindGameObjectWithTag(arg)?.SendMessage("OnPress", words[0] == "press");
				break;
			case "axis":
				Input.axes[words[1]] = float.Parse(words[2]);
				break;
			case "enter":
				// The named tag must belong to an active object; otherwise GetComponent is called
				// on null and throws.
				car?.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag(arg).GetComponent<Collider>());
				break;
			case "leave":
				car?.SendMessage("OnTriggerExit", GameObject.FindGameObjectWithTag(arg).GetComponent<Collider>());
				break;
			case "hit":
				car?.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindGameObjectWithTag(arg) });
				break;
			case "load":
				Application.LoadLevel(arg);
				break;
			case "wait":
				// The number of frames is seconds divided by the fixed 0.02 s frame, rounded:
				// "wait 1" runs 50 frames and "wait 0.02" runs one. It stops early on quit, and it
				// returns so no extra frame follows.
				for (int i = (int)Math.Round(float.Parse(arg) / Time.deltaTime); i > 0 && !Application.quit; i--)
				{
					Application.Frame();
				}
				return;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Application.Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + "; prefs " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
		foreach (GameObject go in GameObject.scene.Where(g => g.activeSelf))
		{
			Console.WriteLine("  " + go.name + " " + go.transform.position + string.Concat(go.components.Select(Describe)));
		}
	}

	/// <summary>
	/// Gives one printed fragment for each recognised component type and an empty string for any
	/// other.
	/// </summary>
	static string Describe(Component c)
	{
		switch (c)
		{
			case Text t:
				return " \"" + t.text + "\" " + t.color;
			case Image i:
				return i.enabled ? " shown" : " hidden";
			case Button b:
				return b.interactable ? " active" : " greyed";
			case Renderer r:
				return " " + r.material.color;
			case NGUIController n:
				return " input " + n.input;
			case CarControllerV2 v:
				return " speed " + v.Speed.ToString("0.00") + (v.canControl ? " control" : " no control");
			case CamManager m:
				return " height " + m.camHeightDump + " dist " + m.dist.ToString("0.00");
		}
		return "";
	}
}

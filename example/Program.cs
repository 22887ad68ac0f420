// The engine's part, and no more: builds the scene that the scripts expect, then reads commands
// from standard input, one a line, and runs frames of 0.02 s. README.md lists the commands.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// The scene is built before any command, so the commands can find its objects by name.
		BuildScene();
		string line;
		// Reading stops when standard input ends, because ReadLine then returns null.
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void BuildScene()
	{
		// Reset empties the scene, pending Invoke calls, axes and drawn GUI lines. The screen,
		// cursor lock and mouse position are set next because Reset leaves them alone.
		Engine.Reset();
		Screen.width = 800;
		Screen.height = 600;
		Screen.lockCursor = true;
		// The mouse starts at the centre of the 800 by 600 screen.
		Input.mousePosition = new Vector3(400f, 300f, 0f);

		var player = Add("Player", 0f, 0f, 0f);
		// AddComponent calls Awake at once, so these values replace any that Awake sets; Start
		// runs later, in the first frame.
		var meters = player.AddComponent<SurvivalMeters>();
		meters.thirst = 500f;
		meters.hunger = 500f;
		meters.stamina = 0f;
		player.AddComponent<MenuPermission>();
		player.AddComponent<MouseLook>().axis = "Mouse X";
		player.AddComponent<CharacterMotor>();

		var camera = new GameObject("Main Camera");
		// The parent is set before localPosition, so the camera ends up at world (0, 2, 0), two
		// units above the player, and turns with it.
		camera.transform.parent = player.transform;
		camera.transform.localPosition = new Vector3(0f, 2f, 0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseLook>().axis = "Mouse Y";
		camera.AddComponent<HeadBobber>();
		camera.AddComponent<Crosshair>().crosshair = new Texture { name = "blank" };

		var timeControl = new GameObject("Time Control");
		timeControl.AddComponent<Clock>();
		timeControl.AddComponent<TimeAdvancer>();

		var table = Add("Table", 0f, 0f, 5f);
		Menu(table, "Sit");
		table.AddComponent<Sit>().enabled = false;

		var apple = Add("Apple", 0f, 2f, 2f);
		apple.AddComponent<Rigidbody>();
		apple.AddComponent<Carryable>();
		Menu(apple, "Eat");
		var eat = apple.AddComponent<Eat>();
		eat.enabled = false;
		eat.parent = apple;
		eat.shadow = new GameObject("Apple Shadow");
		var shadow = eat.shadow.AddComponent<Shadow>();
		shadow.objectToFollow = apple.transform;
		shadow.offset = new Vector3(0f, -2f, 0f);

		var water = Add("Water", 3f, 1f, 3f);
		Menu(water, "Drink");
		water.AddComponent<Drink>().enabled = false;

		new GameObject("Follow Camera").AddComponent<SmoothFollow>().target = player.transform;
		var watcher = Add("Watcher", 5f, 1f, 0f);
		watcher.AddComponent<Rigidbody>();
		watcher.AddComponent<SmoothLookAt>().target = player.transform;
		Add("Fan", -5f, 3f, 0f).AddComponent<Spinner>();
		var smoke = Add("Smoke", 0f, 5f, 10f);
		smoke.AddComponent<TimedObjectDestructor>().detachChildren = true;
		// Setting the parent keeps the ember's world position, so it stays at (0, 5, 10) as a
		// child of the smoke.
		Add("Ember", 0f, 5f, 10f).transform.parent = smoke.transform;
	}

	static GameObject Add(string name, float x, float y, float z)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, z);
		return gameObject;
	}

	// A menu of "Examine" and one other choice, each a switched-off component of the object.
	static void Menu(GameObject gameObject, string choice)
	{
		var menu = gameObject.AddComponent<InteractionChoiceMenu>();
		menu.choice2 = choice;
		menu.numberOfChoices = 2;
		menu.container = gameObject;
		gameObject.AddComponent<Examine>().enabled = false;
	}

	public static void Command(string line)
	{
		// Runs of spaces are dropped, so an empty or blank line leaves no words and falls to the
		// null case.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault())
		{
			case "frames":
				// A count of zero or less runs no frame; a count that is not a whole number makes
				// int.Parse throw.
				for (int i = int.Parse(rest); i > 0; i--)
					Frame();
				break;
			case "axis":
				// The words between the command and the last one form the axis name: "axis Mouse X
				// 1" sets "Mouse X" to 1.
				Input.axes[string.Join(" ", words[1..^1])] = float.Parse(words[^1]);
				break;
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
				break;
			case "click":
				// The button is set before the message, so both the handler and the frame that
				// follows see it pressed.
				Input.mouseButtonDown = 0;
				GameObject.Find(rest).SendMessage("OnMouseDown");
				Frame();
				break;
			case "rclick":
				Input.mouseButtonDown = 1;
				GameObject.Find(rest).SendMessage("OnMouseOver");
				Frame();
				break;
			case "press":
				// Button returns true for this text only in the next frame's OnGUI, because Frame
				// clears it afterwards.
				GUI.clicked = rest;
				Frame();
				break;
			case "show":
				foreach (var gameObject in Engine.objects)
				{
					Console.WriteLine($"{gameObject.name} at {gameObject.transform.position}, rotation {gameObject.transform.eulerAngles}");
					// Only MonoBehaviour scripts are listed, each with its public fields read by
					// reflection.
					foreach (var script in gameObject.components.OfType<MonoBehaviour>())
						Console.WriteLine($"  {script.GetType().Name}: " + string.Join(", ", script.GetType().GetFields().Select(f => $"{f.Name} {f.GetValue(script)}")));
				}
				break;
			case "gui":
				// These are the lines from the last frame only, since each frame clears the list
				// first.
				GUI.drawn.ForEach(Console.WriteLine);
				break;
			case null:
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// Frames use a fixed 0.02 s step. The click and the button press are cleared after it, so each
	/// lasts exactly one frame.
	/// </summary>
	static void Frame()
	{
		Engine.Frame(0.02f);
		Input.mouseButtonDown = -1;
		GUI.clicked = null;
	}
}

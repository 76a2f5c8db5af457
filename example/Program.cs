// The host's part of the engine for the game's scripts: builds the Menu and GamePlay scenes from the
// real classes, runs frames and takes typed commands, one a line, from standard input.
using System;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Console host: registers the scene builders, loads the Menu and carries out typed commands.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each Host.Frame call advances scaled time by FrameLength times Time.timeScale and real time
	/// by FrameLength, so "wait 1" is 50 frames.
	/// </summary>
	const float FrameLength = 0.02f;
	/// <summary>
	/// Given to both MenuAppear components; BackKeyMenuPausesAndResumes expects the opened rate URL
	/// to end with "?id=" and this value.
	/// </summary>
	const string BundleId = "com.example.program";

	public static void Main()
	{
		Start();
		string line;
		// quitAsked is checked before ReadLine, so after a Quit command no further input line is
		// read; end of input also ends the loop.
		while (!Application.quitAsked && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// Host.Call invokes script methods by reflection, which wraps their exceptions, so
				// the innermost message is printed; a failing command does not stop the loop.
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
	}

	public static void Start()
	{
		// Reset also clears saved preferences and the scene builders, so each Start begins from an
		// empty engine; the builders must be registered again before LoadScene looks them up by
		// name.
		Host.Reset();
		Host.Register("Menu", Menu);
		Host.Register("GamePlay", GamePlay);
		SceneManager.LoadScene("Menu");
		// One frame, so the Menu behaviours get Start and one Update before the first command.
		Host.Frame(FrameLength);
	}

	/// <summary>
	/// wait SECONDS, key NAME, drag X Y, click OBJECT METHOD [ARG], touch OBJECT, move OBJECT X Y Z,
	/// show.
	/// </summary>
	public static void Run(string line)
	{
		// Empty entries are dropped, so repeated spaces are allowed; a blank line returns before
		// anything is echoed.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		Console.WriteLine("> " + line);
		switch (word[0])
		{
			case "wait":
				// The frame count is seconds / FrameLength rounded: "wait 2.9" gives 145 frames
				// and "wait 0.02" gives 1.
				for (int i = 0; i < Math.Round(float.Parse(word[1]) / FrameLength); i++)
					Host.Frame(FrameLength);
				break;
			case "key":
				Host.Press(word[1]);
				// Keys are cleared at the end of each frame, so GetKeyDown sees the key during
				// this one frame only.
				Host.Frame(FrameLength);
				break;
			case "drag":
				// Presses at the current mouse position first, so GetMouseButtonDown is true in
				// this frame (button on, wasButton off); a drag always takes three frames: press,
				// move with the button held, release.
				Host.Mouse(Input.mousePosition.x, Input.mousePosition.y, true);
				Host.Frame(FrameLength);
				Host.Mouse(float.Parse(word[1]), float.Parse(word[2]), true);
				Host.Frame(FrameLength);
				Host.Mouse(Input.mousePosition.x, Input.mousePosition.y, false);
				Host.Frame(FrameLength);
				break;
			case "click":
				// Every component of the first object with that name that has the method receives
				// the call; the optional fourth word is the argument, null when absent, and is
				// ignored by methods that take no parameter.
				Find(word[1]).SendMessage(word[2], word.ElementAtOrDefault(3));
				break;
			case "touch":
				// Both messages go to the Player-tagged object, so a script that handles either
				// collisions or triggers sees the contact; the collider is null for objects not
				// made by Tagged.
				GameObject other = Find(word[1]);
				GameObject player = GameObject.FindGameObjectWithTag("Player");
				player.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
				player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				break;
			case "move":
				// Only this object's position changes: Transform children do not follow their
				// parent.
				Find(word[1]).transform.position = new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4]));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command");
				break;
		}
	}

	public static GameObject Find(string name)
	{
		// Searches live objects in creation order, inactive ones included; First throws when no
		// object has the name, and Main reports that as an error line.
		return Host.objects.First(g => g.name == name);
	}

	/// <summary>
	/// Prints what a player would see.
	/// </summary>
	static void Show()
	{
		Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, sound {(AudioListener.pause ? "paused" : "on")} at volume {AudioListener.volume}");
		Console.WriteLine("saved: " + string.Join(", ", Host.prefs.Select(p => p.Key + " " + p.Value)));
		// Uses only each object's own active flag, so a child of an inactive object is still
		// listed.
		foreach (GameObject g in Host.objects.Where(g => g.activeSelf))
		{
			string line = $"  {g.name} at {g.transform.position} turned {g.transform.rotation}";
			if (g.GetComponent<Text>() is Text text)
				line += $" text \"{text.text}\"";
			if (g.GetComponent<Image>() is Image image)
				line += $" fill {image.fillAmount:0.##}";
			if (g.GetComponent<Camera>() is Camera camera)
				line += $" field of view {camera.fieldOfView:0.#}";
			// Disabled behaviours are listed by type name.
			foreach (Behaviour b in g.GetComponents<Behaviour>().Where(b => !b.enabled))
				line += $" {b.GetType().Name} off";
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Adds the component and fills each of its GameObject fields with a new object named after the field.
	/// </summary>
	static T Add<T>(GameObject g) where T : Component, new()
	{
		T component = g.AddComponent<T>();
		// Any GameObject field this fills receives a new object, such as LoadingPanel or Controls,
		// so the builders need to set only fields of other types.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(component, new GameObject(field.Name));
		return component;
	}

	static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// An object with a collider, tagged with its name.
	/// </summary>
	static GameObject Tagged(string name)
	{
		// The tag equals the name, so FindGameObjectWithTag("Player") or ("Level") finds these
		// objects; the collider gives "touch" something to pass to OnTriggerEnter.
		GameObject g = new GameObject(name) { tag = name };
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Place(string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Builders run inside Host.Load while loading is set, so Awake waits until every field below
	/// has been filled.
	/// </summary>
	static void Menu()
	{
		// Built anew on each Menu load; MusicIsKeptOnceAcrossScenes expects a single object with
		// this name after a return to Menu.
		new GameObject("Music").AddComponent<Music>();
		GameObject canvas = new GameObject("Canvas");
		LevelSelectionManager levels = Add<LevelSelectionManager>(canvas);
		Add<LevelUnlocker>(canvas);
		Add<Mute>(canvas);
		Add<MenuAppear>(canvas).bundleId = BundleId;
		LoadingScript loading = levels.LoadingPanel.AddComponent<LoadingScript>();
		loading.loadingBar = Make<Image>("loadingBar");
		loading.Percent = Make<Text>("Percent");
		// All three hints begin inactive; LoadingScreenFillsAndShowsOneHint expects exactly one to
		// be active during loading.
		loading.HintText = new[] { "hint1", "hint2", "hint3" }.Select(name => new GameObject(name)).ToArray();
		foreach (GameObject hint in loading.HintText)
			hint.SetActive(false);
		// The tests expect the scene to change between 2.9 and 3 seconds after a level is picked,
		// with the bar at 0.5 halfway through.
		loading.loadingTime = 3;
		// CarModel stays at the origin, so the orbit radius begins as the square root of 2² + 8² =
		// 68, about 8.25.
		GameObject camera = Place("MenuCamera", 0, 2, -8);
		camera.AddComponent<Camera>();
		rotateCar orbit = camera.AddComponent<rotateCar>();
		orbit.target = new GameObject("CarModel");
		orbit.sensitivity = 0.1f;
	}

	static void GamePlay()
	{
		GameObject level = Tagged("Level");
		level.AddComponent<TimerReduce>();
		GameObject traffic = new GameObject("Traffic");
		traffic.transform.parent = level.transform;
		// ThiefCar is the third child of Traffic, index 2 for GetChild.
		foreach (GameObject car in new[] { Place("Car1", 10, 0, 30), Place("Car2", -10, 0, 60), Place("ThiefCar", 20, 0, 100) })
			car.transform.parent = traffic.transform;
		// Exploding is 200 units from the player's start at the origin; DistanceFollowsThePlayer
		// expects 200, then 150 once the player is moved to z 50.
		Tagged("Exploding").transform.position = new Vector3(0, 0, 200);
		Tagged("Repair").transform.position = new Vector3(-220, 0, -170);
		Tagged("Water").transform.position = new Vector3(50, -2, 50);
		GameObject player = Tagged("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		player.AddComponent<VehicleController>();
		player.AddComponent<VehicleDamage>();
		player.AddComponent<VehicleStandardInput>();
		player.AddComponent<Level1Complete>();
		StartCount count = Add<StartCount>(player);
		count.GuiTextCount = Make<Text>("count");
		count.GoGuiText = Make<Text>("Go");
		count.GoGuiText.text = "Go!";
		count.Thief = Make<Text>("thief");
		count.Thief.text = "Catch the thief!";
		count.countMax = 3;
		player.AddComponent<Repairing>();
		Respawn respawn = Add<Respawn>(player);
		// Five points at x 40, 80, 120, 160 and 200, with y and z at 0.
		respawn.spawnPoints = Enumerable.Range(1, 5).Select(i => Place("SpawnPoint" + i, i * 40, 0, 0)).ToArray();
		RefillFuel fuel = Add<RefillFuel>(player);
		fuel.countdownText = Make<Image>("gauge");
		// The fuel menu begins hidden; EmptyTankStopsPlayUntilRefill expects it to appear once the
		// tank is empty.
		fuel.menu.SetActive(false);
		player.AddComponent<distance>();
		directionalArrow arrow = new GameObject("Arrow").AddComponent<directionalArrow>();
		// The pivot is a separate object, not a child of the arrow; ArrowFacesTheThiefCar expects
		// it 3 units above the player.
		arrow.pivot = new GameObject("pivot").transform;
		arrow.Adjustment = new Vector3(0, 3, 0);
		// After GamePlay loads, the Menu canvas has been destroyed, so Find("Canvas") returns this
		// one.
		Add<MenuAppear>(new GameObject("Canvas")).bundleId = BundleId;
	}
}

/*
 * Runs the example through Program.Run commands and checks scene, object and engine state after a
 * given number of frames. Every test begins with Program.Start, directly or through Play, and that
 * resets the shared static engine. The tests therefore cannot run in parallel, and the assembly
 * attribute turns parallel runs off. Waits are whole 0.02-second frames, so each timed event is
 * checked on both sides of its moment, such as 4.9 and 5.1 seconds.
 */
using System.IO;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the example's scenes on the stand-in's frame loop.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Looked up again on every use because each scene load creates a new player object.
	/// </summary>
	static GameObject Player => GameObject.FindGameObjectWithTag("Player");

	static string Scene => SceneManager.GetActiveScene().name;

	/// <summary>
	/// Calls Program.Run directly, not through Main, so a failing command throws and fails the
	/// test.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// Starts the example and picks Level2; GamePlay has loaded, its scripts not yet started.
	/// </summary>
	static void Play()
	{
		Program.Start();
		// The scene switches during the routine step of the 150th frame, after that frame's Start
		// and Update calls, so the new scripts first start on the next frame.
		Run("click Canvas selectLevel Level2", "wait 3");
	}

	static bool Shows(GameObject shown, GameObject hidden)
	{
		return shown.activeSelf && !hidden.activeSelf;
	}

	static void AssertFaces(Transform from, Transform to)
	{
		// Turns the forward axis by the rotation and compares it with the unit direction to the
		// target, with a tolerance of 1e-3.
		Vector3 ahead = from.rotation * Vector3.forward;
		Assert.True(Vector3.Distance(ahead, (to.position - from.position).normalized) < 1e-3f);
	}

	[Fact]
	public void StartLoadsThePickedLevel()
	{
		// Two command lines and then end of input, so ReadLine returns null and Main returns.
		System.Console.SetIn(new StringReader("click Canvas selectLevel Level2\nwait 3\n"));
		Program.Main();
		Assert.Equal("GamePlay", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void CountdownHandsTheCarOverAtGo()
	{
		Play();
		// A full tank, so that the fuel does not run out and stop time during the countdown.
		Run("click Player Refill", "wait 0.02");
		StartCount count = Player.GetComponent<StartCount>();
		// Reads the count at 1, 3 and 5 seconds and expects 3, 2 and 1, with the body kinematic
		// throughout.
		foreach (string shown in new[] { "3", "2", "1" })
		{
			Run("wait 1");
			Assert.Equal(shown, count.GuiTextCount.text);
			Assert.True(count.GuiTextCount.enabled && !count.GoGuiText.enabled);
			Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
			Run("wait 1");
		}
		Assert.True(count.GoGuiText.enabled && !count.GuiTextCount.enabled);
		// Controls is never set in the builder; Add created it because it is a GameObject field.
		Assert.False(count.Controls.activeSelf || Player.GetComponent<VehicleController>().enabled);
		Run("wait 1.5");
		Assert.True(count.Controls.activeSelf && !count.GoGuiText.enabled && !count.Thief.enabled);
		Assert.False(Player.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Player.GetComponent<VehicleController>().enabled);
		Assert.True(GameObject.FindGameObjectWithTag("Level").GetComponent<TimerReduce>().enabled);
	}

	[Fact]
	public void LevelPickerLoadsOnlyLevelsOneToTwenty()
	{
		Program.Start();
		LevelSelectionManager levels = Program.Find("Canvas").GetComponent<LevelSelectionManager>();
		Run("click Canvas SelectionPanelActivate");
		Assert.True(levels.SelectionPanel.activeSelf);
		Run("click Canvas SelectionPanelDeactivate");
		Assert.False(levels.SelectionPanel.activeSelf);
		// Level21 is outside the range: the selection stays 0, no loading panel appears, and Menu
		// is still loaded after 3 seconds.
		Run("click Canvas selectLevel Level21", "wait 3");
		Assert.Equal(0, levels.Levelselected);
		Assert.False(levels.LoadingPanel.activeSelf);
		Assert.Equal("Menu", Scene);
		Run("click Canvas selectLevel Level12");
		Assert.True(levels.LoadingPanel.activeSelf);
		// 145 frames after the pick the scene is still Menu; the 150th frame loads GamePlay.
		Run("wait 2.9");
		Assert.Equal("Menu", Scene);
		Run("wait 0.1");
		Assert.Equal("GamePlay", Scene);
		Assert.Equal(12, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void LockDisplayFollowsTheSavedLevels()
	{
		Program.Start();
		LevelUnlocker locks = Program.Find("Canvas").GetComponent<LevelUnlocker>();
		Assert.True(Shows(locks.Level1Unlocked, locks.Level1Locked));
		Assert.True(Shows(locks.Level2Locked, locks.Level2Unlocked));
		PlayerPrefs.SetInt("SavedLevel1", 1);
		PlayerPrefs.SetInt("SavedLevel2", 2);
		// Preferences survive a scene load, since only Reset clears them; the rebuilt canvas reads
		// them on the next frame.
		SceneManager.LoadScene("Menu");
		Run("wait 0.02");
		locks = Program.Find("Canvas").GetComponent<LevelUnlocker>();
		Assert.True(Shows(locks.Level1Unlocked, locks.Level1Locked));
		Assert.True(Shows(locks.Level2Unlocked, locks.Level2Locked));
		Assert.True(Shows(locks.Level3Unlocked, locks.Level3Locked));
		Assert.True(Shows(locks.Level4locked, locks.Level4Unlocked));
	}

	[Fact]
	public void LoadingScreenFillsAndShowsOneHint()
	{
		Program.Start();
		Run("click Canvas selectLevel Level1", "wait 1.5");
		LoadingScript loading = Program.Find("LoadingPanel").GetComponent<LoadingScript>();
		Assert.InRange(loading.loadingBar.fillAmount, 0.49f, 0.51f);
		// 1.5 of the 3-second loading time gives a fill of 0.5 and the text "50%".
		Assert.Equal("50%", loading.Percent.text);
		Assert.Single(loading.HintText, hint => hint.activeSelf);
	}

	[Fact]
	public void BackKeyMenuPausesAndResumes()
	{
		Program.Start();
		Run("key escape");
		Assert.True(Program.Find("Canvas").GetComponent<MenuAppear>().menu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The final one-frame wait starts the GamePlay scripts, so the back key is handled there.
		Run("click Canvas Nobutton", "click Canvas selectLevel Level2", "wait 3", "wait 0.02");
		MenuAppear back = Program.Find("Canvas").GetComponent<MenuAppear>();
		AudioSource sound = Player.GetComponent<AudioSource>();
		Run("key escape");
		Assert.True(back.menu.activeSelf && !sound.enabled);
		Assert.Equal(0, Time.timeScale);
		Run("click Canvas Nobutton");
		Assert.True(!back.menu.activeSelf && sound.enabled);
		Assert.Equal(1, Time.timeScale);
		Run("key escape", "click Canvas RateUrl");
		Assert.EndsWith("?id=" + back.bundleId, Application.openedUrl);
		Assert.True(sound.enabled);
		Assert.Equal(1, Time.timeScale);
		// quitAsked is the flag that would stop Main's input loop.
		Run("click Canvas ClickExit");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void MusicIsKeptOnceAcrossScenes()
	{
		Play();
		SceneManager.LoadScene("Menu");
		Assert.Single(Host.objects, g => g.name == "Music");
	}

	[Fact]
	public void MuteFlipsAndIsRemembered()
	{
		Program.Start();
		Mute mute = Program.Find("Canvas").GetComponent<Mute>();
		Assert.True(Shows(mute.MuteOffText, mute.MuteOnText) && !AudioListener.pause);
		Run("click Canvas MuteButton");
		Assert.True(Shows(mute.MuteOnText, mute.MuteOffText) && AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		// Cleared by hand, so that only the saved "Mute" value can switch the pause back on after
		// the reload.
		AudioListener.pause = false;
		SceneManager.LoadScene("Menu");
		mute = Program.Find("Canvas").GetComponent<Mute>();
		Assert.True(Shows(mute.MuteOnText, mute.MuteOffText) && AudioListener.pause);
		Run("click Canvas MuteButton");
		Assert.True(Shows(mute.MuteOffText, mute.MuteOnText) && !AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
	}

	[Fact]
	public void EmptyTankStopsPlayUntilRefill()
	{
		Play();
		RefillFuel fuel = Player.GetComponent<RefillFuel>();
		// The tank is expected to run empty between 4.9 and 5.1 seconds after GamePlay loads.
		Run("wait 4.9");
		Assert.False(fuel.menu.activeSelf);
		Run("wait 0.2");
		Assert.True(fuel.menu.activeSelf && fuel.AdPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		// Time scale is 0 from here on, so Host.Frame adds no scaled time; the panel can only be
		// hidden by a wait measured in real time.
		Run("wait 2.2");
		Assert.True(fuel.AdPanel.activeSelf);
		Run("wait 0.4");
		Assert.False(fuel.AdPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("click Player Refill");
		Assert.Equal(120, fuel.timeLeft);
		Assert.False(fuel.menu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void RepairSpotRepairsForFiveSeconds()
	{
		Play();
		Run("click Player Refill", "wait 0.02");
		VehicleDamage damage = Player.GetComponent<VehicleDamage>();
		// Touching Exploding is expected to leave the player at the origin with no repair started.
		Run("touch Exploding");
		Assert.Equal(new Vector3(0, 0, 0), Player.transform.position);
		Assert.False(damage.m_repairing);
		Run("touch Repair");
		Assert.Equal(new Vector3(-228.0281f, 0.3829823f, -172.8251f), Player.transform.position);
		Assert.True(damage.m_repairing);
		// The repair flag is expected to stay set for between 4.9 and 5.1 seconds.
		Run("wait 4.9");
		Assert.True(damage.m_repairing);
		Run("wait 0.2");
		Assert.False(damage.m_repairing);
	}

	[Fact]
	public void WaterRespawnsTheCarOnce()
	{
		Play();
		Run("click Player Refill", "wait 0.02");
		Respawn respawn = Player.GetComponent<Respawn>();
		Run("touch Water");
		Assert.True(respawn.TextField.activeSelf);
		// The second touch, 2 seconds after the first, does not restart the wait: the car is still
		// at the origin at 3.9 seconds and at a spawn point by 4.1 seconds.
		Run("wait 2", "touch Water", "wait 1.9");
		Assert.Equal(new Vector3(0, 0, 0), Player.transform.position);
		Run("wait 0.2");
		Assert.False(respawn.TextField.activeSelf);
		Assert.Contains(respawn.spawnPoints, point => point.transform.position.Equals(Player.transform.position));
		// Without a new touch the car stays where it was put.
		Run("move Player 0 0 0", "wait 2.2");
		Assert.Equal(new Vector3(0, 0, 0), Player.transform.position);
	}

	[Fact]
	public void MenuCameraCirclesTurnsOnDragAndZooms()
	{
		Program.Start();
		Transform camera = Program.Find("MenuCamera").transform;
		Vector3 car = Program.Find("CarModel").transform.position;
		float radius = Vector3.Distance(camera.position, car);
		Vector3 before = camera.position;
		// Three frames, the same number as each drag below, so the distances moved can be compared
		// directly.
		Run("wait 0.06");
		float idle = Vector3.Distance(before, camera.position);
		Assert.True(idle > 0);
		before = camera.position;
		Run("drag 5 0");
		Assert.True(Vector3.Distance(before, camera.position) < idle);
		before = camera.position;
		Run("drag 60 0");
		Assert.True(Vector3.Distance(before, camera.position) > 2 * idle);
		// The orbit keeps the starting distance to the car, to three decimal places.
		Assert.Equal(radius, Vector3.Distance(camera.position, car), 3);
		Camera lens = camera.GetComponent<Camera>();
		Run("click MenuCamera Zoomcamera", "wait 5");
		Assert.InRange(lens.fieldOfView, 35, 37);
		// The second call reverses the zoom; after 1 second the field of view is between 45 and
		// 60.
		Run("click MenuCamera Zoomcamera", "wait 1");
		Assert.InRange(lens.fieldOfView, 45, 60);
	}

	[Fact]
	public void ArrowFacesTheThiefCar()
	{
		Play();
		// One frame, so the arrow's Update has placed and turned the pivot.
		Run("wait 0.02");
		directionalArrow arrow = Program.Find("Arrow").GetComponent<directionalArrow>();
		Assert.Equal(Player.transform.position + arrow.Adjustment, arrow.pivot.position);
		AssertFaces(arrow.pivot, Program.Find("ThiefCar").transform);
		Run("move ThiefCar -40 5 -30", "wait 0.02");
		AssertFaces(arrow.pivot, Program.Find("ThiefCar").transform);
	}

	[Fact]
	public void DistanceFollowsThePlayer()
	{
		Play();
		Run("wait 0.02");
		distance meter = Player.GetComponent<distance>();
		Assert.Equal(200, meter.distanceCar, 3);
		Run("move Player 0 0 50", "wait 0.02");
		Assert.Equal(150, meter.distanceCar, 3);
	}
}

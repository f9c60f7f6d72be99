// The start: does the engine host's part for one session. It registers the scene builder, runs
// frames, and sends what the player and the physics would send: button calls, trigger and
// collision messages. Each step prints a line beside the scripts' own Debug.Log lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Each step is a direct call on a script followed by frames. Engine.Frame runs queued
	/// callbacks, then Start, Update and coroutines, and a scene asked for through
	/// Application.LoadLevel is loaded only at the end of a frame, so a button that changes scene
	/// needs a Run before the new scene's objects are looked up.
	/// </summary>
	static void Main () {
		// Must be set before the first Load, which builds objects only through this builder.
		Engine.sceneBuilder = Scenes.Build;
		Engine.Load (0);
		// Frames of 0.02 s until 0.1 s has passed: five frames, enough for each new behaviour's
		// Start and a few Updates.
		Engine.Run (0.1f);
		Say ("main menu: scene " + Application.loadedLevel + ", banner shown " + MoPubAds.bannerShown);
		Find<MainMenu> ().Buttons (0);
		Engine.Run (0.1f);
		LevelSelection selection = Find<LevelSelection> ();
		Say ("Play: scene " + Application.loadedLevel + ", unlocked level " + LevelSelection.level);
		selection.Buttons (1);
		selection.Buttons (10);
		Engine.Run (0.1f);
		Say ("level 1 is locked: still scene " + Application.loadedLevel);
		selection.Buttons (0);
		selection.Buttons (10);
		Engine.Frame (0.02f);
		Say ("level 0 chosen: scene " + Application.loadedLevel);
		Engine.Run (0.1f);

		Game_Manager game = Find<Game_Manager> ();
		Say ($"game: scene {Application.loadedLevel}, level {game.level}, {Spots (game)}, {game.level_time} s, {game.checkpoints_list.Count} route groups, panel {Shown (game)} shown");
		Engine.DrawGizmos ();
		Say (Gizmos.spheres.Count + " gizmo sphere drawn at the spot's view point");
		game.Show_Panels (15);
		game.Accelerate ();
		Say ("instructions closed, accelerating: throttle " + game.Vehicle.GetComponent<EVP.VehicleController> ().throttleInput);
		DriveRoute (game);

		GameObject bus = game.Vehicle;
		GameObject car = game.levels_list [game.level].transform.Find ("TrafficCar").gameObject;
		// With enter false the bus covers only half the way to the group's first checkpoint and no
		// trigger is sent, so the crash comes between checkpoints.
		DriveTo (bus, game.checkpoints_list [game.current_checkpoint].GetComponent<CheckPointManager> ().checkPoints [0], false);
		Vector3 crashed_at = bus.transform.position;
		// SendMessage calls OnCollisionEnter on every behaviour of the bus, whatever its access,
		// with the traffic car as the other object.
		bus.SendMessage ("OnCollisionEnter", new Collision { gameObject = car });
		Engine.Frame (0.02f);
		Say ($"crash into the traffic car at {crashed_at}: panel {Shown (game)} shown, rewind button {game.btn_rewind.activeSelf}");
		game.GamePalyButtons (1);
		// A video shown through HZIncentivizedAd.Show reports its result through Engine.nextFrame,
		// which Frame empties before any Update, so one frame is enough to deliver it.
		Engine.Frame (0.02f);
		Say ("rewarded video watched: panel " + Shown (game) + " shown");
		game.RewardedEvents ("Rewind");
		// While rewinding, RewindManager puts back one recorded frame per Update, so these five
		// frames take the bus back by at most five recorded positions.
		Engine.Run (0.1f);
		Say ("Rewind for 5 frames: the bus is back at " + bus.transform.position);
		game.RewardedEvents ("Freeze");
		Engine.Run (0.1f);
		Say ("Freeze: the bus holds at " + bus.transform.position);
		game.RewardedEvents ("Play");
		Engine.Frame (0.02f);
		Say ("Play: shield " + game.shield.activeSelf + ", controls " + game.acceleration.gameObject.activeSelf);
		DriveRoute (game);
		DriveRoute (game);
		Engine.Frame (0.02f);
		Say ($"level complete: panel {Shown (game)} shown, saved level {PlayerPrefs.GetInt ("level")}, play_level {LevelSelection.play_level}");

		game.GamePalyButtons (17);
		Engine.Run (0.1f);
		// The load cleared Engine.objects, so the earlier Game_Manager is no longer among the
		// scene's objects and is looked up again.
		game = Find<Game_Manager> ();
		Say ($"next level: scene {Application.loadedLevel}, level {game.level}");
		game.Show_Panels (15);
		game.Accelerate ();
		// Frames of 0.5 s until 275 s has passed: 550 frames, each with Time.deltaTime of 0.5
		// times Time.timeScale.
		Engine.Run (275, 0.5f);
		Say ($"time out: panel {Shown (game)} shown, controls {game.acceleration.gameObject.activeSelf}, fuel {game.fuel_bar.fillAmount:0.##}");
		game.GamePalyButtons (4);
		Engine.Run (0.1f);
		Say ("home: scene " + Application.loadedLevel);

		Engine.Load (Scenes.AdTest);
		Engine.Run (0.1f);
		MyScript ads = Find<MyScript> ();
		ads.btnEvents ("reward");
		Say ("ad test screen, reward button: " + ads.my_text.text);
		Engine.Frame (0.02f);
		Say ("video closed: " + ads.my_text.text);
		ads.btnEvents ("inapp");
		Say ("inapp button: remove-ads button shown " + ads.btn_removeAds.activeSelf);
	}

	/// <summary>
	/// What the driver and the vehicle physics do on one route group: each checkpoint entered in
	/// turn, then the spot parked through its ParkEnter and ParkHelpers.
	/// </summary>
	public static void DriveRoute (Game_Manager game) {
		CheckPointManager route = game.checkpoints_list [game.current_checkpoint].GetComponent<CheckPointManager> ();
		// The last entry is the spot itself, so it too gets OnTriggerEnter before Park runs.
		foreach (GameObject point in route.checkPoints) {
			DriveTo (game.Vehicle, point, true);
			Say ($"{route.gameObject.name} {point.name} entered: checkpoint {route.currentCheckPoint} of {route.checkPoints.Length - 1}");
		}
		Transform spot = route.checkPoints.Last ().transform;
		Park (game, spot);
		Say ($"{spot.gameObject.name} parked: {Spots (game)}, park camera on {Camera.main.GetComponent<ParkCamView> ().point.name}");
		// Scenes tags each spot with its group's kind; after a Pick or Drop spot, 4 s of frames
		// (200 of 0.02 s) pass before current_checkpoint is printed.
		if (!spot.CompareTag ("Park")) {
			Engine.Run (4);
			Say ("4 s later: route group " + game.current_checkpoint + " shown");
		}
	}

	/// <summary>
	/// The bus inside the spot: its ParkEnter and then all four ParkHelpers are entered, and it
	/// stands there for 0.6 s.
	/// </summary>
	public static void Park (Game_Manager game, Transform spot) {
		Collider bus = game.Vehicle.GetComponent<Collider> ();
		spot.Find ("ParkEnter").gameObject.SendMessage ("OnTriggerStay", bus);
		for (int i = 0; i < 4; i++) {
			spot.Find ("ParkHelper" + i).gameObject.SendMessage ("OnTriggerEnter", bus);
		}
		Engine.Run (0.6f);
	}

	/// <summary>
	/// Moves the bus over ten frames along a straight line from where it stands. With enter true
	/// each frame covers a tenth and the bus ends on the target, e.g. from z 0 to a checkpoint at z
	/// 30 it passes 3, 6 and so on up to 30; with enter false each frame covers a twentieth and it
	/// stops halfway, at z 15.
	/// </summary>
	public static void DriveTo (GameObject bus, GameObject target, bool enter) {
		Vector3 from = bus.transform.position;
		for (int i = 1; i <= 10; i++) {
			bus.transform.position = from + (target.transform.position - from) * (i / (enter ? 10f : 20f));
			Engine.Frame (0.02f);
		}
		if (enter) {
			target.SendMessage ("OnTriggerEnter", bus.GetComponent<Collider> ());
			Engine.Frame (0.02f);
		}
	}

	static string Spots (Game_Manager game) {
		return $"pick/drop/park {game.pick_spots}/{game.drop_spots}/{game.park_spots}";
	}

	/// <summary>
	/// An index into panels, whose order Scenes sets as Instructions, Pause, Crash, Rewind, Fail,
	/// Success; -1 when none is active, the first one when several are.
	/// </summary>
	static int Shown (Game_Manager game) {
		return Array.FindIndex (game.panels, p => p.activeSelf);
	}

	static T Find<T> () {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	/// <summary>
	/// The "&gt; " prefix sets the host's lines apart from the scripts' Debug.Log output.
	/// </summary>
	static void Say (string step) {
		Console.WriteLine ("> " + step);
	}
}

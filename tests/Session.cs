using System;
using UnityEngine;
using Heyzap;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine state and opens its scenes through the example's builder.
/// </summary>
public abstract class Session {

	protected Session () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Input.acceleration = new Vector3 ();
		MoPubAds.loaded.Clear ();
		MoPubAds.shown.Clear ();
		HZIncentivizedAd.networkHasVideo = true;
		HZIncentivizedAd.viewerClosesEarly = false;
		LevelSelection.play_level = 0;
		Engine.sceneBuilder = Scenes.Build;
	}

	protected static void Open (int scene) {
		Engine.Load (scene);
		Engine.Frame (0.02f);
	}

	protected static T Find<T> () {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	/// <summary>
	/// The game scene on the given level, with the instructions closed.
	/// </summary>
	protected static Game_Manager Play (int level) {
		LevelSelection.play_level = level;
		Open (3);
		Engine.Frame (0.02f);
		Game_Manager game = Find<Game_Manager> ();
		game.Show_Panels (15);
		return game;
	}

	protected static int Shown (Game_Manager game) {
		return Array.FindIndex (game.panels, p => p.activeSelf);
	}

	protected static CheckPointManager Route (Game_Manager game) {
		return game.checkpoints_list [game.current_checkpoint].GetComponent<CheckPointManager> ();
	}

	/// <summary>
	/// What the physics sends when the bus enters or leaves the object's trigger.
	/// </summary>
	protected static void Touch (Game_Manager game, GameObject trigger, string message = "OnTriggerEnter") {
		trigger.SendMessage (message, game.Vehicle.GetComponent<Collider> ());
		Engine.Frame (0.02f);
	}
}

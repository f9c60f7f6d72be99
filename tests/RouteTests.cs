/*
 * Checks how a route group is driven: checkpoints taken in order, then the final spot with its
 * warnings, parking bar, helpers, parking camera and the move to the next group, and level
 * completion with the unlock of the next level. The helpers build on Session's Touch, which sends
 * a trigger message from the bus collider and runs a frame. Spot, DriveCheckPoints and ParkIn
 * always act on the group that current_checkpoint selects. Complete drives all three groups of a
 * level in order.
 */
using UnityEngine;
using EVP;
using Xunit;

public class RouteTests : Session {

	/// <summary>
	/// The third checkpoint of the active group carries the final parking spot.
	/// </summary>
	static FinalParking Spot (Game_Manager game) {
		return Route (game).checkPoints [2].GetComponent<FinalParking> ();
	}

	static void DriveCheckPoints (Game_Manager game) {
		Touch (game, Route (game).checkPoints [0]);
		Touch (game, Route (game).checkPoints [1]);
	}

	static void ParkIn (Game_Manager game, FinalParking spot) {
		Touch (game, spot.gameObject);
		// Program.Park settles the bus on the spot's transform after it has entered the trigger.
		Program.Park (game, spot.transform);
	}

	/// <summary>
	/// The level driven through its three route groups.
	/// </summary>
	static Game_Manager Complete (int level) {
		Game_Manager game = Play (level);
		// Accelerate starts the level timer before the three groups are driven.
		game.Accelerate ();
		for (int i = 0; i < 3; i++) {
			Program.DriveRoute (game);
		}
		// The extra frame lets completion of the last group take effect before the caller asserts.
		Engine.Frame (0.02f);
		return game;
	}

	[Fact]
	public void OnlyTheEnabledCheckPointCounts () {
		Game_Manager game = Play (0);
		CheckPointManager route = Route (game);
		GameObject first = route.checkPoints [0], second = route.checkPoints [1];
		Vector3 at = second.transform.position;
		// Touching the second checkpoint first leaves it in place and the counter at 0, so only
		// the enabled checkpoint counts.
		Touch (game, second);
		Assert.Equal (at, second.transform.position);
		Assert.Equal (0, route.currentCheckPoint);
		// The taken checkpoint is moved to (1000, 1000, 1000), and the next one is enabled and
		// given the next texture.
		Touch (game, first);
		Assert.Equal (new Vector3 (1000, 1000, 1000), first.transform.position);
		Assert.Equal (1, route.currentCheckPoint);
		Assert.True (second.GetComponent<CheckPoint> ().is_enable);
		Assert.Same (route.next, second.GetComponent<MeshRenderer> ().material.mainTexture);
		Touch (game, second);
		Assert.Equal (2, route.currentCheckPoint);
	}

	[Fact]
	public void PickSpotParksTheBusAndMovesOnOnce () {
		Game_Manager game = Play (0);
		FinalParking spot = Spot (game);
		// Entering the spot before the checkpoints shows warning 1 for less than 0.6 s and leaves
		// Enable_Enter false.
		Touch (game, spot.gameObject);
		Assert.True (spot.warning_message1.activeSelf);
		Engine.Run (0.6f);
		Assert.False (spot.warning_message1.activeSelf);
		Assert.False (spot.Enable_Enter);
		DriveCheckPoints (game);
		// The seat view is switched on here, so parking can be seen to turn the dashboard off.
		game.GamePalyButtons (2);
		Touch (game, spot.gameObject);
		// Staying inside ParkEnter at a pick spot does not show the parking bar.
		Touch (game, spot.transform.Find ("ParkEnter").gameObject, "OnTriggerStay");
		Assert.False (game.parkingBar.activeSelf);
		GameObject helper = spot.transform.Find ("ParkHelper0").gameObject;
		// Entering a helper keeps parking_limit at 100, and leaving it lowers the limit by 10 to
		// 90.
		Touch (game, helper);
		Assert.Equal (100, spot.parking_limit);
		Touch (game, helper, "OnTriggerExit");
		Assert.Equal (90, spot.parking_limit);
		ParkIn (game, spot);
		ParkCamView view = Camera.main.GetComponent<ParkCamView> ();
		Assert.Equal (0, game.pick_spots);
		Assert.False (game.acceleration.gameObject.activeSelf);
		Assert.True (game.Vehicle.GetComponent<RigidbodyPause> ().pause);
		Assert.False (game.dash_board.activeSelf);
		Assert.True (view.enabled);
		// The parking camera moves to the spot's last child.
		Assert.Same (spot.transform.GetChild (spot.transform.childCount - 1).gameObject, view.point);
		Assert.Equal (view.point.transform.position, view.transform.position);
		// After 4 s the game moves on to group 1, hides group 0 and gives back the controls.
		Engine.Run (4);
		Assert.Equal (1, game.current_checkpoint);
		Assert.False (game.checkpoints_list [0].activeSelf);
		Assert.True (game.checkpoints_list [1].activeSelf);
		Assert.True (game.acceleration.gameObject.activeSelf);
		Assert.False (view.enabled);
	}

	[Fact]
	public void ParkSpotShowsTheBarAndIsTheLastGroup () {
		Game_Manager game = Play (0);
		// Two DriveRoute calls reach the third group, which ends in a park spot.
		Program.DriveRoute (game);
		Program.DriveRoute (game);
		DriveCheckPoints (game);
		FinalParking spot = Spot (game);
		Touch (game, spot.gameObject);
		Touch (game, spot.transform.Find ("ParkEnter").gameObject, "OnTriggerStay");
		Touch (game, spot.transform.Find ("ParkHelper0").gameObject);
		// Here the bar appears, at 100, and leaving the spot hides it.
		Assert.True (game.parkingBar.activeSelf);
		Assert.Equal (100, game.parkingBar.GetComponent<UnityEngine.UI.Slider> ().value);
		Touch (game, spot.gameObject, "OnTriggerExit");
		Assert.False (game.parkingBar.activeSelf);
		ParkIn (game, spot);
		Assert.Equal (0, game.park_spots);
		// After 4.5 s current_checkpoint stays at 2 and that group stays active, because there is
		// no group after it.
		Engine.Run (4.5f);
		Assert.Equal (2, game.current_checkpoint);
		Assert.True (game.checkpoints_list [2].activeSelf);
	}

	[Fact]
	public void EnteringThroughParkControlShowsTheSecondWarning () {
		Game_Manager game = Play (0);
		DriveCheckPoints (game);
		FinalParking spot = Spot (game);
		Touch (game, spot.gameObject);
		// Entering through ParkControl shows warning 2, which is gone by 2.1 s.
		Touch (game, spot.transform.Find ("ParkControl").gameObject);
		Assert.True (spot.warning_message2.activeSelf);
		Engine.Run (2.1f);
		Assert.False (spot.warning_message2.activeSelf);
	}

	[Fact]
	public void CompletedLevelUnlocksTheNextOnce () {
		Game_Manager game = Complete (0);
		Assert.Equal (5, Shown (game));
		// Running 271 s after completion keeps panel 5 open, so the timer cannot fail a completed
		// level.
		Engine.Run (271, 0.5f);
		Assert.Equal (5, Shown (game));
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		Assert.Equal (1, LevelSelection.play_level);
		Assert.True (game.next_btn.activeSelf);
		game.Show_Panels (-1);
		Engine.Frame (0.02f);
		Assert.Equal (-1, Shown (game));
		// Button 17 loads level 1 within 0.06 s.
		game.GamePalyButtons (17);
		Engine.Run (0.06f);
		Assert.Equal (1, Find<Game_Manager> ().level);
		// With "level" already at 5, completing level 0 leaves it at 5, so the unlock only raises
		// the stored level.
		PlayerPrefs.SetInt ("level", 5);
		Complete (0);
		Assert.Equal (5, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void LastLevelHasNoNextLevel () {
		Game_Manager game = Complete (9);
		Assert.Equal (5, Shown (game));
		Assert.False (game.next_btn.activeSelf);
		// Completing the last level leaves "level" at 0, and button 17 keeps play_level at 9.
		Assert.Equal (0, PlayerPrefs.GetInt ("level"));
		game.GamePalyButtons (17);
		Assert.Equal (9, LevelSelection.play_level);
	}
}

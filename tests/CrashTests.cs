/*
 * Drives the game scene into crashes with the level's traffic car and checks what follows: the
 * crash panel and its clock, the rewarded-video rewind, freeze and shield, the fail panel when no
 * video plays through, and how traffic pauses for things in front of it. Each test starts from the
 * fresh state Session builds and opens a level through Play. Engine.Frame or Engine.Run then
 * advances time so timers and coroutines act before the asserts. Crash is the shared step: it
 * sends the physics message the bus would get and then runs one frame.
 */
using UnityEngine;
using EVP;
using Heyzap;
using Xunit;

public class CrashTests : Session {

	/// <summary>
	/// What the physics sends when the bus hits the level's traffic car.
	/// </summary>
	static void Crash (Game_Manager game) {
		// The car is found through its Traffic_RayCast component, so in a level with several of
		// them this is whichever one FindObjectOfType returns.
		GameObject car = Find<Traffic_RayCast> ().gameObject;
		game.Vehicle.SendMessage ("OnCollisionEnter", new Collision { gameObject = car });
		// One 0.02 s frame lets the game react to the message before the caller asserts.
		Engine.Frame (0.02f);
	}

	[Fact]
	public void CrashIntoTrafficShowsTheCrashPanelOnce () {
		Game_Manager game = Play (0);
		// Hitting a checkpoint group instead of traffic must leave every panel closed, so Shown
		// returns -1.
		game.Vehicle.SendMessage ("OnCollisionEnter", new Collision { gameObject = game.checkpoints_list [0] });
		Assert.Equal (-1, Shown (game));
		Crash (game);
		Assert.Equal (2, Shown (game));
		Assert.True (game.btn_rewind.activeSelf);
		Assert.True (game.Vehicle.GetComponent<RigidbodyPause> ().pause);
		Assert.Equal (1, game.Vehicle.GetComponent<VehicleController> ().brakeInput);
		Assert.Same (game.collision_sound, Camera.main.GetComponent<AudioSource> ().lastOneShot);
		CrashWindowShow window = game.panels [2].GetComponent<CrashWindowShow> ();
		// After 2.5 s the clock image is half filled, which ties its fill to elapsed time.
		Engine.Run (2.5f);
		Assert.Equal (0.5f, window.clock_show.fillAmount, 2);
		// After the clock has run out and the panels are closed, a second crash opens nothing, so
		// the crash panel opens only once per level.
		Engine.Run (3);
		game.Show_Panels (-1);
		Crash (game);
		Assert.Equal (-1, Shown (game));
		// Reopening the panel by hand restarts the clock: after another 2.5 s the fill is back at
		// 0.5.
		game.Show_Panels (2);
		Engine.Run (2.5f);
		Assert.Equal (0.5f, window.clock_show.fillAmount, 2);
	}

	[Fact]
	public void RewardedVideoRewindsThenPlaysOnWithAShield () {
		Game_Manager game = Play (0);
		CheckPointManager route = Route (game);
		// The bus reaches the first checkpoint before crashing, so currentCheckPoint is 1 and the
		// rewind has something to undo.
		Program.DriveTo (game.Vehicle, route.checkPoints [0], true);
		Engine.Frame (0.02f);
		Assert.Equal (1, route.currentCheckPoint);
		Vector3 crashed_at = game.Vehicle.transform.position;
		Crash (game);
		// Button 1 on the crash panel leads to panel 3, where the rewarded events below are fired.
		game.GamePalyButtons (1);
		Engine.Frame (0.02f);
		Assert.Equal (3, Shown (game));
		game.RewardedEvents ("Rewind");
		Engine.Frame (0.02f);
		// The rewind re-arms the first checkpoint, and after 0.2 s the bus is more than 10 units
		// behind the crash along z, with the route counter back at 0.
		Assert.True (route.checkPoints [0].GetComponent<CheckPoint> ().self);
		Engine.Run (0.2f);
		Vector3 rewound_to = game.Vehicle.transform.position;
		Assert.True (rewound_to.z < crashed_at.z - 10);
		Assert.Equal (0, route.currentCheckPoint);
		// Freeze keeps the bus exactly where the rewind left it and hides the rewind button, so a
		// second rewind cannot be offered.
		game.RewardedEvents ("Freeze");
		Engine.Run (0.1f);
		Assert.Equal (rewound_to, game.Vehicle.transform.position);
		Assert.False (game.btn_rewind.activeSelf);
		// Play resumes driving with the shield up, no panel open, the accelerate button back and
		// the rigidbody unpaused.
		game.RewardedEvents ("Play");
		Engine.Frame (0.02f);
		Assert.True (game.shield.activeSelf);
		Assert.Equal (-1, Shown (game));
		Assert.True (game.acceleration.gameObject.activeSelf);
		Assert.False (game.Vehicle.GetComponent<RigidbodyPause> ().pause);
		// While the shield is up, a crash opens no panel.
		Crash (game);
		Assert.Equal (-1, Shown (game));
		// After 10 s the shield is gone, and the next crash opens the crash panel again.
		Engine.Run (10);
		Assert.False (game.shield.activeSelf);
		Crash (game);
		Assert.Equal (2, Shown (game));
		// On a fresh level whose first route group has been driven, a rewind leaves the counter of
		// the group now active at 0.
		game = Play (0);
		Program.DriveRoute (game);
		Crash (game);
		game.GamePalyButtons (1);
		Engine.Frame (0.02f);
		game.RewardedEvents ("Rewind");
		Engine.Run (1);
		Assert.Equal (0, Route (game).currentCheckPoint);
	}

	[Fact]
	public void NoVideoOrAVideoClosedEarlyFails () {
		// With no video on the network, button 1 skips straight to panel 4 and shows the
		// end-of-game interstitial.
		HZIncentivizedAd.networkHasVideo = false;
		Game_Manager game = Play (0);
		Crash (game);
		game.GamePalyButtons (1);
		Engine.Frame (0.02f);
		Assert.Equal (4, Shown (game));
		Assert.Contains (MoPubAds._interstitialOnGpEndId, MoPubAds.shown);
		HZIncentivizedAd.networkHasVideo = true;
		// A video the viewer closes early ends on panel 4 as well.
		HZIncentivizedAd.viewerClosesEarly = true;
		game = Play (0);
		Crash (game);
		game.GamePalyButtons (1);
		Engine.Frame (0.02f);
		Assert.Equal (4, Shown (game));
	}

	[Fact]
	public void TrafficStopsForUsersAheadAndDrivesOnWhenClear () {
		Game_Manager game = Play (0);
		Traffic_RayCast car = Find<Traffic_RayCast> ();
		SWS.navMove mover = car.GetComponent<SWS.navMove> ();
		GameObject other = new GameObject ("Other");
		other.AddComponent<Collider> ();
		other.tag = "User";
		// A collider tagged User 3 units ahead of the car's left side pauses its mover.
		other.transform.position = car.left_side.transform.position + new Vector3 (0, 0, 3);
		Engine.Frame (0.02f);
		Assert.True (mover.paused);
		// Retagging the object leaves the mover paused while the object stays in front.
		other.tag = "Untagged";
		Engine.Frame (0.02f);
		Assert.True (mover.paused);
		// Moved 7 units ahead of the right side, the object no longer pauses the mover.
		other.transform.position = car.right_side.transform.position + new Vector3 (0, 0, 7);
		Engine.Frame (0.02f);
		Assert.False (mover.paused);
		// A Truck 3 units ahead of the right side pauses the car, and the car moves on once the
		// Truck is 7 units ahead.
		other.tag = "Truck";
		other.transform.position = car.right_side.transform.position + new Vector3 (0, 0, 3);
		Engine.Frame (0.02f);
		Assert.True (mover.paused);
		other.transform.position = car.right_side.transform.position + new Vector3 (0, 0, 7);
		Engine.Frame (0.02f);
		Assert.False (mover.paused);
		// An untagged wall at the left side, with the Truck back at 3 units on the right, leaves
		// the car paused.
		GameObject wall = new GameObject ("Wall");
		wall.AddComponent<Collider> ();
		wall.transform.position = car.left_side.transform.position + new Vector3 (0, 0, 3);
		other.transform.position = car.right_side.transform.position + new Vector3 (0, 0, 3);
		Engine.Frame (0.02f);
		Assert.True (mover.paused);
	}
}

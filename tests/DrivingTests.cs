/*
 * Checks the driving controls of the game scene: the level's starting counts and route, the
 * throttle, brake, gear and steering inputs, the steering modes and tilt sensitivity, the seat
 * view and camera angles, the level timer, pause and give-up, and the buttons that load other
 * scenes. Each test opens a level through Session, mostly with Play, which also closes the
 * instructions. It then calls Game_Manager's button handlers directly and reads the vehicle,
 * camera, panels and PlayerPrefs. Where a handler acts over time, Engine.Frame or Engine.Run
 * advances the clock first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVP;
using Xunit;

public class DrivingTests : Session {

	[Fact]
	public void LevelStartsWithItsCountsRouteBusAndInstructions () {
		// Open is used instead of Play, so the instructions panel 0 is still showing at the end.
		LevelSelection.play_level = 3;
		Open (3);
		Game_Manager game = Find<Game_Manager> ();
		// Level 3 starts with 2 pick, 1 drop and 1 park spot and 270 s on the clock.
		Assert.Equal (new [] { 2, 1, 1 }, new [] { game.pick_spots, game.drop_spots, game.park_spots });
		Assert.Equal (270, game.level_time);
		// The tag on each group's third checkpoint names its kind, giving the route order Pick,
		// Pick, Drop, Park.
		Assert.Equal (new [] { "Pick", "Pick", "Drop", "Park" }, game.checkpoints_list.Select (g => g.GetComponent<CheckPointManager> ().checkPoints [2].tag));
		// Only the first route group is active at the start.
		Assert.Equal (new [] { true, false, false, false }, game.checkpoints_list.Select (g => g.activeSelf));
		Assert.Same (game.levels_list [3].transform.Find ("School_Bus").gameObject, game.Vehicle);
		Assert.Same (game.Vehicle.transform, Camera.main.GetComponent<VehicleCameraController> ().target);
		Assert.Equal (0, Shown (game));
		// The instructions text for this level has three lines.
		Assert.Equal (3, game.panels [0].transform.Find ("Text").GetComponent<Text> ().text.Split ('\n').Length);
	}

	[Fact]
	public void DrivingControlsSetTheVehicleInputs () {
		Game_Manager game = Play (0);
		VehicleController bus = game.Vehicle.GetComponent<VehicleController> ();
		game.Accelerate ();
		Assert.Equal (1, bus.throttleInput);
		game.Remove_Acceleration ();
		Assert.Equal (0, bus.throttleInput);
		game.Brake ();
		Assert.Equal (1, bus.brakeInput);
		Assert.True (game.Vehicle.transform.Find ("BrakeLights").gameObject.activeSelf);
		game.Remove_Brake ();
		Assert.Equal (0, bus.brakeInput);
		Assert.False (game.Vehicle.transform.Find ("BrakeLights").gameObject.activeSelf);
		// In reverse gear the reverse lights and gear sprite show, and Accelerate gives a throttle
		// of -1 instead of 1.
		game.ChangeGear ();
		Assert.True (game.Vehicle.transform.Find ("ReverseLights").gameObject.activeSelf);
		Assert.Same (game.gear_sprite, game.gear_button.image.overrideSprite);
		game.Accelerate ();
		Assert.Equal (-1, bus.throttleInput);
		game.ChangeGear ();
		Assert.False (game.Vehicle.transform.Find ("ReverseLights").gameObject.activeSelf);
		// Steer_Control passes -1, 1 and 0 straight to steerInput, and ending on 0 leaves the
		// wheels centred.
		foreach (int j in new [] { -1, 1, 0 }) {
			game.Steer_Control (j);
			Assert.Equal (j, bus.steerInput);
		}
	}

	[Fact]
	public void SteeringModesFeedTheSteerInputAndComeBackWithTheControls () {
		Game_Manager game = Play (0);
		VehicleController bus = game.Vehicle.GetComponent<VehicleController> ();
		// In wheel mode, turning the wheel to half its maximum angle gives a steer input of 0.5.
		game.Steering_Buttons (1);
		game.steering.angle = game.steering.maximumSteeringAngle / 2;
		Engine.Frame (0.02f);
		Assert.Equal (0.5f, bus.steerInput);
		game.Steering_Buttons (2);
		// In tilt mode, a sideways acceleration of 0.5 gives a steer input of 0.6, and the tilt
		// slider shows tilt_speed.
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Engine.Frame (0.02f);
		Assert.Equal (0.6f, bus.steerInput, 3);
		Assert.Equal (game.tilt_speed, game.tilt_slider.value);
		// Pausing hides the active steering control, and closing the panel brings it back, saves
		// mode 2 under "Steering" and gives its button the glow sprite.
		game.Show_Panels (1);
		Assert.False (game.All_Steerings [2].activeSelf);
		game.Show_Panels (15);
		Assert.Equal (2, PlayerPrefs.GetInt ("Steering"));
		Assert.True (game.All_Steerings [2].activeSelf);
		Assert.Same (game.steering_btn_sprites_glow [2], game.steer_buttons [2].GetComponent<Button> ().image.overrideSprite);
		game.Steering_Buttons (0);
		float x = game.acceleration.transform.position.x;
		// Drive_Side(1) mirrors the accelerate button to Screen.width - x, and Drive_Side(0) puts
		// it back at x.
		game.Drive_Side (1);
		Assert.Equal (Screen.width - x, game.acceleration.transform.position.x);
		game.Drive_Side (0);
		Assert.Equal (x, game.acceleration.transform.position.x);
	}

	[Fact]
	public void TiltSensitivityStaysWithinItsBounds () {
		Game_Manager game = Play (0);
		// Six presses of button 20 stop at an upper bound of 2, and six presses of button 21 stop
		// at a lower bound of 1.2.
		for (int i = 0; i < 6; i++) {
			game.GamePalyButtons (20);
		}
		Assert.Equal (2, game.tilt_speed, 3);
		for (int i = 0; i < 6; i++) {
			game.GamePalyButtons (21);
		}
		Assert.Equal (1.2f, game.tilt_speed, 3);
	}

	[Fact]
	public void SeatViewAndCameraAngles () {
		Game_Manager game = Play (0);
		VehicleCameraController cam = Camera.main.GetComponent<VehicleCameraController> ();
		// Button 2 switches to the seat view: dashboard and mirrors on, camera fixed on the
		// ViewPoint, and "Steering" saved as 1. A second press returns to the follow camera.
		game.GamePalyButtons (2);
		Assert.True (game.dash_board.activeSelf);
		Assert.True (game.Vehicle.transform.Find ("Mirrors").gameObject.activeSelf);
		Assert.Same (game.Vehicle.transform.Find ("ViewPoint"), cam.target);
		Assert.Equal (VehicleCameraController.Mode.Fixed, cam.mode);
		Assert.Equal (1, PlayerPrefs.GetInt ("Steering"));
		game.GamePalyButtons (2);
		Assert.False (game.dash_board.activeSelf);
		Assert.Same (game.Vehicle.transform, cam.target);
		Assert.Equal (VehicleCameraController.Mode.SmoothFollow, cam.mode);
		// Buttons 8 to 12 set the camera's x angle to 90, 270, 180, 0 and 0 in turn.
		int[] angles = { 90, 270, 180, 0, 0 };
		for (int j = 8; j <= 12; j++) {
			game.GamePalyButtons (j);
			Assert.Equal (angles [j - 8], cam.x_Angle);
		}
	}

	[Fact]
	public void TimerStartsOnAccelerateAndRunsOutOnce () {
		Game_Manager game = Play (0);
		// Ten seconds without accelerating leave level_time at 270, so the timer waits for the
		// first Accelerate.
		Engine.Run (10, 0.5f);
		Assert.Equal (270, game.level_time);
		game.Accelerate ();
		Engine.Run (120, 0.5f);
		Assert.Equal (0.5f, game.fuel_bar.fillAmount, 2);
		// Another 151 s, 271 s in all since the first Accelerate, runs out the 270 s, opens panel
		// 4 and hides the accelerate button.
		Engine.Run (151, 0.5f);
		Assert.Equal (4, Shown (game));
		Assert.False (game.acceleration.gameObject.activeSelf);
		// After the panels are closed the timeout does not fire again, and the end interstitial
		// appears exactly once in the shown list.
		game.Show_Panels (-1);
		Engine.Run (1);
		Assert.Equal (-1, Shown (game));
		Assert.Single (MoPubAds.shown, MoPubAds._interstitialOnGpEndId);
	}

	[Fact]
	public void PauseResumeAndGiveUp () {
		Game_Manager game = Play (0);
		// Pausing sets timeScale to 0, and closing the panel sets it back to 1.
		game.Show_Panels (1);
		Assert.Equal (0, Time.timeScale);
		Assert.False (game.acceleration.gameObject.activeSelf);
		game.Show_Panels (15);
		Assert.Equal (1, Time.timeScale);
		Assert.True (game.acceleration.gameObject.activeSelf);
		game.GamePalyButtons (6);
		Engine.Frame (0.02f);
		Assert.Same (game.soundoff, game.sound_btn.GetComponent<Button> ().image.overrideSprite);
		// Button 0 gives up and opens panel 4.
		game.GamePalyButtons (0);
		Assert.Equal (4, Shown (game));
	}

	/// <summary>
	/// Buttons 4 and 19 load scene 0, button 5 loads scene 1, and buttons 7, 15 and 18 load scene
	/// 2.
	/// </summary>
	[Theory]
	[InlineData (4, 0)]
	[InlineData (19, 0)]
	[InlineData (5, 1)]
	[InlineData (7, 2)]
	[InlineData (15, 2)]
	[InlineData (18, 2)]
	public void NavigationButtonsOpenTheirScenes (int button, int scene) {
		Play (0).GamePalyButtons (button);
		Engine.Frame (0.02f);
		Assert.Equal (scene, Application.loadedLevel);
	}
}

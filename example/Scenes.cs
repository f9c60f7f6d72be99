// The scenes' part of the engine host: builds the objects that each scene would hold, with the
// inspector values that their scripts read. No engine scene is written; this stands in for them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EVP;

public static class Scenes {

	/// <summary>
	/// The ad test screen, opened by the host only.
	/// </summary>
	public const int AdTest = 4;

	/// <summary>
	/// Called by Engine.Load after the old objects are cleared; an index other than 0 to 4 builds
	/// nothing.
	/// </summary>
	public static void Build (int index) {
		if (index == 0) {
			MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
			menu.exit = Make ("ExitDialog", null, false);
			menu.soundoff = new Sprite { name = "soundoff" };
			menu.sound_btn = UIButton ("Sound").gameObject;
			menu.Removeadds_btn = Make ("RemoveAds");
		} else if (index == 1) {
			LevelSelection selection = Make ("LevelSelection").AddComponent<LevelSelection> ();
			selection.Level_locks = new GameObject[10];
			for (int i = 0; i < 10; i++) {
				selection.Level_locks [i] = Make ("Lock" + i);
			}
		} else if (index == 2) {
			Make ("LoadingScreen").AddComponent<LoadingScreen> ();
		} else if (index == 3) {
			Game ();
		} else if (index == AdTest) {
			MyScript ads = Make ("MyScript").AddComponent<MyScript> ();
			ads.my_text = Make ("Text").AddComponent<Text> ();
			ads.btn_removeAds = Make ("RemoveAds");
		}
	}

	static void Game () {
		// Camera.main looks for an active object tagged MainCamera and returns its Camera, so both
		// the tag and the component are needed.
		GameObject cam = Make ("Main Camera", null, true, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		cam.AddComponent<VehicleCameraController> ();
		// Disabled, so its Update, which reads point, does not run; point has to be set before the
		// component is enabled.
		cam.AddComponent<ParkCamView> ().enabled = false;

		// The object is active, so Game_Manager's Awake runs inside AddComponent, before any field
		// below is set; its Start runs at the first Frame, when all of them are.
		Game_Manager gm = Make ("GameManager", null, true, "GameManager").AddComponent<Game_Manager> ();
		gm.btn_rewind = Make ("RewindButton", null, false);
		gm.sound_btn = UIButton ("Sound").gameObject;
		gm.soundoff = new Sprite { name = "soundoff" };
		gm.remove_ads1 = Make ("RemoveAds1");
		gm.remove_ads2 = Make ("RemoveAds2");
		gm.next_btn = Make ("NextLevel");
		gm.parkingBar = Make ("ParkingBar", null, false);
		gm.parkingBar.AddComponent<Slider> ();
		gm.fuel_bar = Make ("FuelBar").AddComponent<Image> ();
		gm.checkpoints_list = new List<GameObject> ();
		gm.acceleration = UIButton ("Accelerate", 1100);
		gm.brake = UIButton ("Brake", 950).gameObject;
		gm.gear_button = UIButton ("Gear", 1000);
		gm.gear = gm.gear_button.gameObject;
		gm.gear_sprite = new Sprite { name = "reverse" };
		gm.steer_buttons = new GameObject[3];
		gm.All_Steerings = new GameObject[3];
		gm.steering_btn_sprites_glow = new Sprite[3];
		gm.steering_btn_sprites_off = new Sprite[3];
		for (int i = 0; i < 3; i++) {
			gm.steer_buttons [i] = UIButton ("SteeringMode" + i).gameObject;
			// Only Steering0 starts active; the wheel in Steering1 and the tilt slider under
			// Steering2 stay asleep until their objects are turned on.
			gm.All_Steerings [i] = Make ("Steering" + i, null, i == 0);
			gm.steering_btn_sprites_glow [i] = new Sprite { name = "glow" + i };
			gm.steering_btn_sprites_off [i] = new Sprite { name = "off" + i };
		}
		gm.All_Steerings [0].transform.position = new Vector3 (150, 100, 0);
		gm.wheel = gm.All_Steerings [1];
		gm.wheel.transform.position = new Vector3 (200, 100, 0);
		gm.steering = gm.wheel.AddComponent<SteeringWheel> ();
		gm.tilt_slider = Make ("TiltSpeed", gm.All_Steerings [2]).AddComponent<Slider> ();
		gm.User_controls = new [] { gm.acceleration.gameObject, gm.brake, gm.gear, Make ("Pause"), Make ("View"), Make ("SteeringModes"), Make ("CameraAngles") };
		gm.collision_sound = new AudioClip { name = "crash" };
		gm.dash_board = Make ("Dashboard", null, false);
		string[] panels = { "Instructions", "Pause", "Crash", "Rewind", "Fail", "Success" };
		gm.panels = new GameObject[panels.Length];
		for (int i = 0; i < panels.Length; i++) {
			gm.panels [i] = Make (panels [i], null, false);
		}
		Make ("Text", gm.panels [0]).AddComponent<Text> ();
		gm.panels [2].AddComponent<CrashWindowShow> ().clock_show = Make ("Clock", gm.panels [2]).AddComponent<Image> ();
		gm.right_side = UIButton ("RightSide").gameObject;
		gm.left_side = UIButton ("LeftSide").gameObject;
		gm.Drive_side_on = new [] { new Sprite { name = "right_on" }, new Sprite { name = "left_on" } };
		gm.Drive_side_off = new [] { new Sprite { name = "right_off" }, new Sprite { name = "left_off" } };
		gm.shield = Make ("Shield", null, false);
		gm.shield2 = Make ("ShieldFill", gm.shield).AddComponent<Image> ().gameObject;

		GameObject warning1 = Make ("Warning1", null, false), warning2 = Make ("Warning2", null, false);
		Texture next = new Texture { name = "next" };
		// Filled with each level's bus and traffic car in turn, so rewind_objects holds 20
		// objects: bus0, car0, bus1, car1 and so on.
		List<GameObject> rewound = new List<GameObject> ();
		gm.levels_list = new GameObject[10];
		for (int l = 0; l < 10; l++) {
			// Levels are made inactive, so the behaviours added under them are not woken until
			// SetActive(true), when Engine.Activate wakes each active child in turn.
			GameObject level = gm.levels_list [l] = Make ("Level" + l, null, false);
			GameObject bus = Make ("School_Bus", level, true, "Bus");
			bus.AddComponent<Collider> ();
			bus.AddComponent<VehicleController> ();
			bus.AddComponent<VehicleStandardInput> ();
			bus.AddComponent<RigidbodyPause> ();
			bus.AddComponent<GameOver_Collision> ();
			Make ("BrakeLights", bus, false);
			Make ("ReverseLights", bus, false);
			Make ("Mirrors", bus, false);
			Make ("ViewPoint", bus).transform.position = new Vector3 (0, 2, 1);
			// The route groups in the order that LevelSettings counts them: pickups, drop, park.
			string[] route = l == 3 || l == 8 ? new [] { "Pick", "Pick", "Drop", "Park" } : new [] { "Pick", "Drop", "Park" };
			// Levels 3 and 8 get four groups, two of them pickups; every other level gets three.
			for (int g = 0; g < route.Length; g++) {
				GameObject group = Make (route [g] + "Route" + g, level, true, "CheckPoint");
				CheckPointManager manager = group.AddComponent<CheckPointManager> ();
				manager.next = next;
				// Two checkpoints at indices 0 and 1, then the spot at index 2, which DriveRoute
				// enters last.
				manager.checkPoints = new GameObject[3];
				for (int i = 0; i < 2; i++) {
					// Groups are 100 apart along z: group 0 has checkpoints at z 30 and 60 and its
					// spot at 90, group 1 at 130, 160 and 190.
					manager.checkPoints [i] = Trigger<CheckPoint> ("CheckPoint" + i, group, new Vector3 (0, 0, 100 * g + 30 * (i + 1))).gameObject;
					manager.checkPoints [i].AddComponent<MeshRenderer> ();
				}
				FinalParking spot = Trigger<FinalParking> (route [g] + "Spot", group, new Vector3 (0, 0, 100 * g + 90));
				// The kind becomes the tag that DriveRoute checks with CompareTag("Park").
				spot.gameObject.tag = route [g];
				spot.parking_limit = 90;
				spot.parking_Bar = gm.parkingBar;
				spot.warning_message1 = warning1;
				spot.warning_message2 = warning2;
				// ParkEnter, the four ParkHelpers and ParkControl are direct children of the spot,
				// so Program's Park finds them by name with Transform.Find.
				Trigger<ParkEnter> ("ParkEnter", spot.gameObject, spot.transform.position);
				for (int i = 0; i < 4; i++) {
					Trigger<ParkHelper> ("ParkHelper" + i, spot.gameObject, spot.transform.position);
				}
				Trigger<ParkControl> ("ParkControl", spot.gameObject, spot.transform.position);
				Trigger<MyGizmos> ("ViewPoint", spot.gameObject, spot.transform.position + new Vector3 (8, 6, 0)).size = 0.5f;
				manager.checkPoints [2] = spot.gameObject;
			}
			Traffic_RayCast car = Trigger<Traffic_RayCast> ("TrafficCar", level, new Vector3 (10, 0, 50));
			car.gameObject.layer = 8;
			car.gameObject.AddComponent<SWS.navMove> ();
			car.left_side = Make ("Left", car.gameObject);
			car.left_side.transform.position = new Vector3 (9, 0, 52);
			car.right_side = Make ("Right", car.gameObject);
			car.right_side.transform.position = new Vector3 (11, 0, 52);
			rewound.Add (bus);
			rewound.Add (car.gameObject);
		}
		// Added last to an active object, so RewindManager's Awake runs here, after every level is
		// built; rewind_objects is assigned only after that Awake returns and is first read by
		// Update at the next Frame.
		Make ("RewindManager").AddComponent<RewindManager> ().rewind_objects = rewound.ToArray ();
	}

	/// <summary>
	/// Parenting comes before SetActive, so an object made under an inactive parent is not active
	/// in the hierarchy and components added to it are not woken. SetActive(true) on the new object
	/// wakes nothing itself, since the object already starts active.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent ? parent.transform : null;
		o.SetActive (active);
		return o;
	}

	static Button UIButton (string name, float x = 0) {
		GameObject o = new GameObject (name, typeof (RectTransform), typeof (Image), typeof (Button));
		o.transform.position = new Vector3 (x, 100, 0);
		return o.GetComponent<Button> ();
	}

	/// <summary>
	/// An object with a collider and the script, at the given position.
	/// </summary>
	static T Trigger<T> (string name, GameObject parent, Vector3 position) where T : Component {
		// The position is set after parenting, so it is the world position given; the Collider
		// keeps its default radius of 1.
		GameObject o = Make (name, parent);
		o.transform.position = position;
		o.AddComponent<Collider> ();
		return o.AddComponent<T> ();
	}
}

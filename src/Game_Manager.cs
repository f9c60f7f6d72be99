/*
 * Runs one level of the bus game. It takes the level chosen in level selection, sets its counts
 * and clock, and shows its checkpoints one at a time. It also points the camera at the level's
 * School_Bus child. UI buttons call in with integer codes, and the pedal methods write throttle
 * and brake into the vehicle controller. Update steers from the wheel or the tilt, drains the fuel
 * bar once the first accelerate starts the clock, and ends the level when time runs out or when
 * the pick, drop and park counts all reach zero. Show_Panels keeps one panel active, and
 * user_control_toggle shows or hides all controls together.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;
using EVP;
using Heyzap;
using UnityEngine.Advertisements;

public class Game_Manager : MonoBehaviour {

	public GameObject btn_rewind;
	public GameObject sound_btn;
	public GameObject remove_ads1;
	public GameObject remove_ads2;
	public GameObject next_btn;
	public Sprite soundoff;
	public GameObject parkingBar;
	public Image fuel_bar;
	public int pick_spots;
	public int drop_spots;
	public int park_spots;
	public int current_checkpoint;
	public List<GameObject> checkpoints_list;
	public GameObject Vehicle;
	public Button gear_button;
	public Sprite gear_sprite;
	bool  gear_status;
	public GameObject[] steer_buttons;
	public Sprite[] steering_btn_sprites_glow;
	public Sprite[] steering_btn_sprites_off;
	public GameObject[] All_Steerings;
	private int current_steer;
	public GameObject wheel;
	public SteeringWheel steering;
	public bool wheel_enable;
	public bool tilt_enable;
	public Button acceleration;
	public GameObject brake;
	public GameObject gear;
	public float[] x_positions;
	public int level;
	public GameObject[] User_controls;
	public GameObject[] levels_list;
	public bool is_collide_Traffic;
	public AudioClip collision_sound;
	public GameObject dash_board;
	public bool dash_board_status;
	public float level_time;
	public GameObject[] panels;
	public bool gameover_SingleTime;
	public bool level_started;
	public Slider tilt_slider;
	public float tilt_speed=1.2f;
	public GameObject right_side;
	public GameObject left_side;
	public Sprite[] Drive_side_on;
	public Sprite[] Drive_side_off;
	public bool game_successful=true;
	public bool is_shield;
	public GameObject shield;
	public GameObject shield2;

	/// <summary>
	/// x_positions is allocated here so Start can fill it. is_collide_Traffic starts true, so
	/// crashes count from the first frame. Interstitials are preloaded only while the RemoveAds
	/// pref is 0.
	/// </summary>
	void Awake(){
		x_positions = new float[5];
		is_collide_Traffic=true;
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",1);
		if(PlayerPrefs.GetInt ("RemoveAds") == 0){
			MoPubAds.loadAd (MoPubAds._interstitialOnPauseRestart);
			MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
			MoPubAds.loadAd (MoPubAds._interstitialOnPauseReturn);
			MoPubAds.loadAd (MoPubAds._locSelectionScene);
		}
	}

	void Start(){
		MoPubAds.hideBanner();
		RewindManager.StartRecord();
		HZIncentivizedAd.Fetch ();

		// A fully watched video shows panel 3 and hides the controls. An incomplete one shows
		// panel 4, the same panel a time-out shows. Any other state is ignored.
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ( adState.Equals("incentivized_result_complete") ) {
				// The user has watched the entire video and should be given a reward.
				Show_Panels(3);
				user_control_toggle(false);
				
			}
			if ( adState.Equals("incentivized_result_incomplete") ) {
				Show_Panels(4);
				// The user did not watch the entire video and should not be given a reward.
			}

		};
		HZIncentivizedAd.SetDisplayListener(listener);

		level_started=false;
		gameover_SingleTime = true;
		wheel_enable = false;
		tilt_enable = false;
		// Stores each control's starting x so Drive_Side can mirror it later; this must run before
		// any Drive_Side call.
		x_positions [0] = acceleration.transform.position.x;
		x_positions [1] = brake.transform.position.x;
		x_positions [2] = gear.transform.position.x;
		x_positions [3] = wheel.transform.position.x;
		x_positions [4] = All_Steerings [0].transform.position.x;
		
		panels [0].transform.Find ("Text").GetComponent <Text> ().text = string.Format (
			@"1: Drive the Bus 
 2:Follow Checkpoints to Pick and Drop Students  
 3:Park the Bus in Plaza");
		// level indexes levels_list, so it must be inside that array. LevelSettings has to run
		// before start_level, because it fills checkpoints_list.
		level = LevelSelection.play_level;
		LevelSettings ();
		start_level ();

	}

	/// <summary>
	/// Sets the per-level counts; a level outside 0–9 keeps the inspector values. It then appends
	/// the level's direct children tagged CheckPoint, in child order, and hides each one so
	/// start_level can show only the current one.
	/// </summary>
	void LevelSettings(){
		switch(level){
		case 0 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 1 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 2 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 3 :
			pick_spots = 2;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 4 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 5 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 6 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 7 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;	
		case 8 :
			pick_spots = 2;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		case 9 :
			pick_spots = 1;
			drop_spots = 1;
			park_spots = 1;
			level_time = 180;
			break;
		}
		for(int i=0;i<levels_list[level].transform.childCount;i++){
			if (levels_list[level].transform.GetChild (i).CompareTag ("CheckPoint")){
				checkpoints_list.Add(levels_list[level].transform.GetChild(i).gameObject);
				levels_list[level].transform.GetChild (i).gameObject.SetActive(false);
			}
		}
		// This runs after the switch, so every level's clock starts at 270 seconds. With the
		// formula in Update, that gives a fuel bar 0.9 full at the start.
		level_time=270;
	}

	/// <summary>
	/// Shows the level and looks for a direct child named School_Bus. If it is missing, only a log
	/// line is written and Vehicle keeps its previous value. The bus's standard input component is
	/// switched off, so steering and pedals come from the on-screen controls in this class.
	/// </summary>
	void start_level(){
		levels_list [level].SetActive (true);
		if(levels_list [level].transform.Find ("School_Bus")){
			Vehicle = levels_list [level].transform.Find ("School_Bus").gameObject;
			if(Vehicle.GetComponent <EVP.VehicleStandardInput>().enabled){
				Vehicle.GetComponent <EVP.VehicleStandardInput>().enabled =false;
			}
			Camera.main.GetComponent <VehicleCameraController>().enabled = false;
			Camera.main.GetComponent <VehicleCameraController>().target = Vehicle.transform;
			Camera.main.GetComponent <VehicleCameraController>().enabled = true;
			Show_Panels (0);
			// current_checkpoint starts from its serialized value; MovetoNext advances it.
			checkpoints_list [current_checkpoint].SetActive (true);
		}
		else{
			Debug.Log ("Bus not found");
		}
	}

	/// <summary>
	/// When a rewarded video is ready, it is shown and the next one is fetched at once; the result
	/// comes back through the listener set in Start. With no video, game-over panel 4 is shown,
	/// plus an interstitial unless ads are removed.
	/// </summary>
	public void RewardedVideoPlay(){
		if(HZIncentivizedAd.IsAvailable()){
			HZIncentivizedAd.Show ();
			HZIncentivizedAd.Fetch();
		}else{
			Show_Panels(4);

			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			}
		}
	}

	/// <summary>
	/// Dispatches UI buttons by code, and codes not listed do nothing. Scene 2 is the scene
	/// LevelSelection loads to play, so codes 7, 15, 17 and 18 reload this game. Code 17 first
	/// moves play_level on, except at level 9. Codes 4 and 19 load scene 0, and code 5 loads scene
	/// 1.
	/// </summary>
	public void GamePalyButtons(int j){
		switch (j){
		case 0 :
			
			
			
			Show_Panels (4);
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			}
			break;
		case 1 :
			
			RewardedVideoPlay();

			break;
		case 2 :
			
			// Turning the dashboard off puts the follow camera back on the bus and shows the steer
			// buttons again. Turning it on shows the mirrors, forces steering mode 1 and, if a
			// ViewPoint child exists, fixes the camera on it. The loops index steer_buttons by
			// All_Steerings.Length, so steer_buttons needs at least that many entries.
			if(dash_board.activeSelf){
				dash_board.SetActive(false);
				if(Vehicle.transform.Find("Mirrors")){
					Vehicle.transform.Find("Mirrors").gameObject.SetActive(false);
				}
				User_controls[6].SetActive(true);
				Camera.main.GetComponent <VehicleCameraController>().target = Vehicle.transform;
				Camera.main.GetComponent <VehicleCameraController>().mode = VehicleCameraController.Mode.SmoothFollow;
				dash_board_status=false;
				for (int i=0;i<All_Steerings.Length;i++){
					steer_buttons[i].SetActive(true);
				}
				
			}else{
				dash_board.SetActive(true);
				if(Vehicle.transform.Find("Mirrors")){
					Vehicle.transform.Find("Mirrors").gameObject.SetActive(true);
				}
				User_controls[6].SetActive(false);			
				
				dash_board_status=true;
				Steering_Buttons(1);
				if (Vehicle.transform.Find ("ViewPoint")) {
					Camera.main.GetComponent <VehicleCameraController>().target = Vehicle.transform.Find ("ViewPoint");
				}
				Camera.main.GetComponent <VehicleCameraController>().mode = VehicleCameraController.Mode.Fixed;
				
				for (int i=0;i<All_Steerings.Length;i++){
					steer_buttons[i].SetActive(false);
				}
			}
			break;
		case 3 :
			break;
		case 4 :
			
			Application.LoadLevel (0);
			
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnPauseReturn);
			}
			break;
		case 5 :
			
			Application.LoadLevel (1);
			
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._locSelectionScene);
			}
			break;
		case 6 :
			// Pauses or resumes all audio; Update shows the state on the sound button.
			AudioListener.pause=!(AudioListener.pause);
			break;
		case 7:
			
			Application.LoadLevel (2);
			
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnPauseRestart);
			}
			break;
		case 8:
			// Codes 8–12 set the camera's x_Angle to 90, 270, 180, 0 and 0.
			Camera.main.GetComponent <VehicleCameraController>().x_Angle=90;
			break;
		case 9:
			Camera.main.GetComponent <VehicleCameraController>().x_Angle=270;
			break;
		case 10:
			Camera.main.GetComponent <VehicleCameraController>().x_Angle=180;
			break;
		case 11:
			Camera.main.GetComponent <VehicleCameraController>().x_Angle=0;
			break;
		case 12:
			Camera.main.GetComponent <VehicleCameraController>().x_Angle=0;
			break;
		case 15:

			Application.LoadLevel (2);

			break;
		case 16 :
			
			break;
		case 17 :

			if (level!=9){
				LevelSelection.play_level=level+1;
			}
			Application.LoadLevel (2);
			break;

		case 18 :

			Application.LoadLevel (2);

			break;

		case 19 :

			Application.LoadLevel (0);
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			}
			break;


		case 20 :
			// tilt_speed moves in steps of 0.2 within 1.2 to 2.0.
			if (tilt_speed < 2) {
				tilt_speed+=0.2f;
			}
			break;
			
		case 21 :
			if (tilt_speed > 1.2f) {
				tilt_speed-=0.2f;
			}
			break;

		}
	}


	/// <summary>
	/// Activates panels[j] and deactivates all others; a j outside the array hides them all. Panel
	/// 15 also resumes time and shows the controls, and panel 1 sets timeScale to 0 and hides them.
	/// Other values leave time and controls as they were.
	/// </summary>
	public void Show_Panels(int j){
		
		for(int i=0;i<panels.Length;i++){
			
			if (j==i){
				panels[i].SetActive(true);
			}else{
				panels[i].SetActive(false);
			}
		}

		if (j == 15) {
			
			Time.timeScale=1;
			user_control_toggle (true);
		}
		if (j == 1) {
			
			Time.timeScale=0;
			user_control_toggle (false);
		}


	}

	/// <summary>
	/// Showing the controls reapplies the saved steering mode (default 0), which restores the wheel
	/// or tilt flags as well. Hiding them turns off every steering set but leaves wheel_enable and
	/// tilt_enable unchanged.
	/// </summary>
	public void user_control_toggle(bool active){
		for(int i=0;i<User_controls.Length;i++){
			User_controls[i].SetActive(active);
		}
		if (active) {
			Steering_Buttons (PlayerPrefs.GetInt ("Steering", 0));
		} else {
			for (int i=0;i<All_Steerings.Length;i++){
				All_Steerings[i].SetActive(false);
			}
		}

	}

	/// <summary>
	/// Wheel mode wins over tilt. Tilt multiplies the device's x acceleration by tilt_speed: for
	/// example, 0.5 × 1.6 gives a steer input of 0.8.
	/// </summary>
	void Update () {
		if (wheel_enable) {
			Vehicle.GetComponent <EVP.VehicleController>().steerInput = steering.GetClampedValue();
		} else if (tilt_enable) {
			tilt_slider.value=tilt_speed;
			Vehicle.GetComponent <EVP.VehicleController>().steerInput = Input.acceleration.x*tilt_speed;
		}

		// The ad buttons and the sound sprite are re-read every frame, so they follow pref and
		// audio changes made anywhere.
		if(PlayerPrefs.GetInt ("RemoveAds") == 1){
			remove_ads1.SetActive(false);
			remove_ads2.SetActive(false);
		}else{
			remove_ads1.SetActive(true);
			remove_ads2.SetActive(true);
		}

		if(AudioListener.pause){
			sound_btn.GetComponent <Button>().image.overrideSprite = soundoff;
		}else{
			sound_btn.GetComponent <Button>().image.overrideSprite = null;
		}

		if(level_started){
			level_time -= Time.deltaTime;
			// The fill is level_time / 300: 270 s gives 0.9, and 150 s gives 0.5.
			fuel_bar.GetComponent<Image>().fillAmount = level_time / 3 * 0.01f;
		}
		// gameover_SingleTime makes this time-out ending run once. It does not clear
		// level_started, so the clock keeps counting down.
		if(level_time<0&&gameover_SingleTime){
			Show_Panels(4);
			user_control_toggle(false);
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			}
			gameover_SingleTime = false;
		}

		// Level 9 is the last level in LevelSettings, so it has no next button.
		if(level==9){
			next_btn.SetActive(false);
		}else{
			next_btn.SetActive(true);
		}
		// All three counts must reach zero; game_successful then stops this block from running
		// again, and the timer stops.
		if (pick_spots == 0 && drop_spots == 0 && park_spots == 0 &&game_successful) {
			parkingBar.SetActive(false);
			if (level!=9){
				// Saves the next level as unlocked, unless a later one already is; this value sets
				// the locks in the level selection screen.
				PlayerPrefs.SetInt ("level", Mathf.Max (PlayerPrefs.GetInt ("level"), level + 1));
				LevelSelection.play_level=level+1;
			}
			Show_Panels(5);
			user_control_toggle(false);
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			}
			game_successful=false;
			level_started=false;
		}

	}

	//drive conrols
	
	public void Steer_Control(int j){
		
		// Button steering sets full left (-1), full right (1) or centre (0); other values are
		// ignored. While wheel or tilt mode is on, Update overwrites steerInput every frame.
		switch (j){
		case 0 :
			Vehicle.GetComponent<VehicleController>().steerInput=0;
			
			break;
		case -1 :
			Vehicle.GetComponent<VehicleController>().steerInput=-1;

			break;
		case 1 :
			Vehicle.GetComponent<VehicleController>().steerInput=1;

			break;
		}
	}

	/// <summary>
	/// Places the pedals, the gear, the wheel and the first steering set for right-side (0) or
	/// left-side (1) driving, using the x values saved in Start. Right keeps each x, and left
	/// mirrors it to Screen.width − x: an x of 900 on a 1280-wide screen becomes 380. Positions are
	/// set absolutely, so repeated calls do not drift. Only steering modes 0–2 move anything. Only
	/// the right side saves DriveSide.
	/// </summary>
	public void Drive_Side(int j){
		right_side.GetComponent<Button>().image.overrideSprite=Drive_side_off [0];
		left_side.GetComponent<Button>().image.overrideSprite=Drive_side_off [1];
		int steering_mode=PlayerPrefs.GetInt("Steering");
		int value = 0;
		switch (j){
		case 0 :
			right_side.GetComponent<Button>().image.overrideSprite=Drive_side_on [0];
			value=1;
			if(steering_mode == 0 || steering_mode == 1 || steering_mode == 2 ){
				acceleration.transform.position = new Vector3(value*x_positions[0],acceleration.transform.position.y,acceleration.transform.position.z);
				Debug.Log(acceleration.GetComponent <RectTransform>().position.x);

				brake.transform.position = new Vector3(value*x_positions[1],brake.transform.position.y,brake.transform.position.z);
				gear.transform.position = new Vector3(value*x_positions[2],gear.transform.position.y,gear.transform.position.z);
				wheel.SetActive(false);
				wheel.transform.position = new Vector3(value*x_positions[3],wheel.transform.position.y,wheel.transform.position.z);
				if(steering_mode == 1){
					wheel.SetActive(true);
				}
				All_Steerings [0].transform.position = new Vector3 (value * x_positions [4], All_Steerings [0].transform.position.y, All_Steerings [0].transform.position.z);
			}
			PlayerPrefs.SetInt("DriveSide",0);
			break;
		case 1 :
			left_side.GetComponent<Button>().image.overrideSprite=Drive_side_on [1];
			value=-1;
			if(steering_mode == 0 || steering_mode == 1 || steering_mode == 2 )
			{
				acceleration.transform.position = new Vector3(value*x_positions[0]+Screen.width,acceleration.transform.position.y,acceleration.transform.position.z);
				Debug.Log(acceleration.GetComponent <RectTransform>().position.x);
				brake.transform.position = new Vector3(value*x_positions[1]+Screen.width,brake.transform.position.y,brake.transform.position.z);
				gear.transform.position = new Vector3(value*x_positions[2]+Screen.width,gear.transform.position.y,gear.transform.position.z);
				wheel.SetActive(false);
				wheel.transform.position = new Vector3(value*x_positions[3]+Screen.width,wheel.transform.position.y,wheel.transform.position.z);
				if(steering_mode == 1){
					wheel.SetActive(true);
				}
				All_Steerings [0].transform.position = new Vector3 (value * x_positions [4]+Screen.width, All_Steerings [0].transform.position.y, All_Steerings [0].transform.position.z);
			}
			break;


		default :
			break;

		}
	}

	/// <summary>
	/// j indexes both steer_buttons and All_Steerings. Only 0 (buttons), 1 (wheel) and 2 (tilt) set
	/// the flags and save the Steering pref that user_control_toggle and Drive_Side read. Any other
	/// j still highlights its button and hides every steering set.
	/// </summary>
	public void Steering_Buttons(int j){
		for(int i=0;i<steer_buttons.Length;i++){
			steer_buttons[i].GetComponent<Button>().image.overrideSprite = steering_btn_sprites_off[i];
		}
		steer_buttons[j].GetComponent<Button>().image.overrideSprite = steering_btn_sprites_glow[j];
		for (int i=0;i<All_Steerings.Length;i++){
			All_Steerings[i].SetActive(false);
		}



		switch (j){
		case 0 :
			All_Steerings [j].SetActive (true);
			wheel_enable = false;
			tilt_enable=false;
			PlayerPrefs.SetInt("Steering",j);
			break;
		case 1 :
			All_Steerings [j].SetActive (true);
			wheel_enable = true;
			tilt_enable=false;
			PlayerPrefs.SetInt("Steering",j);
			break;
		case 2 :
			All_Steerings [j].SetActive (true);
			tilt_enable=true;
			wheel_enable=false;
			PlayerPrefs.SetInt("Steering",j);
			break;
		}
	}

	/// <summary>
	/// The first press starts the level clock. In reverse (gear_status true), the same pedal sends
	/// a throttle of -1.
	/// </summary>
	public void Accelerate(){
		if(!level_started){
			level_started=true;
		}
		
		if (!gear_status){
			Vehicle.GetComponent<VehicleController>().throttleInput=1;
		}else{
			Vehicle.GetComponent<VehicleController>().throttleInput=-1;
		}
	}
	public void Remove_Acceleration(){

		Vehicle.GetComponent<VehicleController>().throttleInput=0;
	}

	/// <summary>
	/// The BrakeLights child is optional; without it only brakeInput changes.
	/// </summary>
	public void Brake(){
		Vehicle.GetComponent<VehicleController>().brakeInput=1;
		if (Vehicle.transform.Find ("BrakeLights")) {
			Vehicle.transform.Find("BrakeLights").gameObject.SetActive (true);
		}
	}
	public void Remove_Brake(){
		Vehicle.GetComponent<VehicleController>().brakeInput=0;
		if (Vehicle.transform.Find ("BrakeLights")) {
			Vehicle.transform.Find("BrakeLights").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// There must be a further checkpoint, because the next index is used without a bound check.
	/// Afterwards the camera goes from the parking view back to the follow controller, the controls
	/// return, the bus body unpauses and the brake is released.
	/// </summary>
	public void MovetoNext(){
		checkpoints_list[current_checkpoint].SetActive(false);
		current_checkpoint++;
		checkpoints_list[current_checkpoint].SetActive(true);
		Camera.main.GetComponent < ParkCamView >().enabled = false;
		Camera.main.GetComponent <VehicleCameraController>().enabled = true;
		user_control_toggle (true);
		Vehicle.GetComponent< RigidbodyPause>().pause=false;
		Remove_Brake();
	}

	/// <summary>
	/// "Rewind" unfreezes objects and starts rewinding. "Freeze" stops the rewind, freezes
	/// everything, stops recording and hides the rewind button. "Play" resumes the bus, releases
	/// the brake, starts recording again and sets is_shield, which GameOver_Collision turns into
	/// ten seconds without crashes. Other names do nothing.
	/// </summary>
	public void RewardedEvents(string name){

		if (name == "Play") {
			RewindManager.UnfreezeAll();
			RewindManager.StopRewind();
			Vehicle.GetComponent <RigidbodyPause>().pause=false;
			Vehicle.GetComponent<VehicleController>().brakeInput=0;
			is_shield=true;
			RewindManager.StartRecord();
		} else if (name == "Rewind") {
			RewindManager.UnfreezeAll();
			RewindManager.StartRewind();
		} else if (name == "Freeze") {
			RewindManager.StopRewind();
			RewindManager.FreezeAll();			
			RewindManager.StopRecord();
			btn_rewind.SetActive (false);
		}
	}

	/// <summary>
	/// Toggles reverse, which Accelerate reads. Reverse shows the gear sprite and, if present, the
	/// ReverseLights child.
	/// </summary>
	public void ChangeGear(){
		gear_status=!gear_status;
		if(!gear_status){
			gear_button.image.overrideSprite=null;
			if (Vehicle.transform.Find ("ReverseLights")) {
				Vehicle.transform.Find("ReverseLights").gameObject.SetActive (false);
			}
		}else{
				gear_button.image.overrideSprite=gear_sprite;
			if (Vehicle.transform.Find ("ReverseLights")) {
				Vehicle.transform.Find("ReverseLights").gameObject.SetActive (true);
			}
		}
	}

}

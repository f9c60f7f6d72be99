/*
 * Ends the run when the bus hits anything on layer 8, and runs the ten-second shield after a
 * rewarded continue. A hit freezes rewind objects, pauses and brakes the bus, plays the crash
 * sound, and shows panel 2 and the rewind button. It then clears Game_Manager.is_collide_Traffic,
 * so later hits are ignored until the shield countdown ends and sets it again.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
using UnityEngine.Analytics;
using EVP;

public class GameOver_Collision : MonoBehaviour 
{
	GameObject main_boss;
	Game_Manager boss;
	float rewind_play_timer=10;

	void Start(){
		
		if(PlayerPrefs.GetInt ("RemoveAds") == 0){
			MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);

		}


		main_boss=GameObject.FindGameObjectWithTag ("GameManager");
		boss = main_boss.GetComponent <Game_Manager>();
	}
	void OnCollisionEnter(Collision other){
		
		if(boss.is_collide_Traffic){
			
			if(other.gameObject.layer==8){
				RewindManager.FreezeAll();
				boss.Vehicle.GetComponent <RigidbodyPause>().pause=true;
				Camera.main.GetComponent <AudioSource>().PlayOneShot(boss.collision_sound);
				boss.Vehicle.GetComponent<VehicleController>().brakeInput=1;
				Debug.Log("GameOver");
				boss.Show_Panels(2);
				boss.btn_rewind.SetActive(true);
				boss.is_collide_Traffic=false;
			}
		}
	}
	void Update(){
		if(boss.is_shield){
			
			// Exact equality holds only on the first frame after is_shield is set, since the timer
			// then starts dropping. The fill is timer × 0.1, so with 4 s left the bar shows 0.4.
			if (rewind_play_timer == 10){
				boss.shield.SetActive (true);
				boss.Show_Panels (15);

			}

			rewind_play_timer-=Time.deltaTime;
			boss.shield2.GetComponent <Image>().fillAmount = rewind_play_timer*0.1f;
			if (rewind_play_timer <= 0) {
				boss.is_collide_Traffic=true;
				rewind_play_timer = 10;
				boss.is_shield = false;
				boss.shield.SetActive (false);
				boss.shield2.GetComponent <Image>().fillAmount = 1f;
			}
		} 
	}

}

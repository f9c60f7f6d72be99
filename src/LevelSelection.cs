/*
 * Runs the level select screen from the saved highest unlocked level (pref "level", default 0):
 * locks above it show, while locks at or below it hide. Buttons 0–9 only pick a level. Button 10
 * passes an unlocked pick through the static play_level, which Game_Manager reads, and loads scene
 * 2. Button 11 returns to scene 0.
 */
using UnityEngine;
using UnityEngine.Analytics;


public class LevelSelection : MonoBehaviour {

	public static int  level;
	public static int play_level;
	public GameObject[] Level_locks;
	public int mylevel;

	void Awake(){
		if(PlayerPrefs.GetInt ("RemoveAds") == 0){
			MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);

		}
	}

	void Start () {
		level = PlayerPrefs.GetInt ("level", 0);
		play_level = level;
		mylevel = level;
		SetLocks (level);
		if(PlayerPrefs.GetInt ("RemoveAds") == 0){
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
			MoPubAds.hideBanner();
		}
		}

	void Update () {
	}

	private void SetLocks(int index){
		for (int i = 0; i < Level_locks.Length; i++) {
			// With index 3, locks 0–3 hide and lock 4 onward show.
			if(index>=i){
				Level_locks[i].SetActive(false);}
			else{
				Level_locks[i].SetActive(true);
			}
		}
	}

	public void Buttons(int j){
		switch (j){
		case 0:
			mylevel=0;

			break;
		case 1:
			mylevel=1;
			
			break;
		case 2:
			mylevel=2;
			
			break;
		case 3:
			mylevel=3;
			
			break;
		case 4:
			mylevel=4;
			
			break;
		case 5:
			mylevel=5;
			
			break;
		case 6:
			mylevel=6;
			
			break;
		case 7:
			mylevel=7;
			
			break;
		case 8:
			mylevel=8;
			
			break;
		case 9:
			mylevel=9;
			
			break;
		case 10:
			// A locked pick does nothing here.
			if(level>=mylevel){
				play_level=mylevel;
				Application.LoadLevel (2);
			}
			break;
		case 11:
			Application.LoadLevel (0);
			break;
		
		}
	}
}

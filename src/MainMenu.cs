/*
 * Runs the main menu. When the RemoveAds pref is 0, it sets up the bottom banner and preloads the
 * start, exit and selection interstitials. Start resets timeScale to 1, which the game's pause
 * panel sets to 0. Update opens the exit panel on Escape (the Android back key) and mirrors the
 * audio and ad states on their buttons every frame.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour {
	public GameObject exit;
	public Sprite soundoff;
	public GameObject sound_btn;
	public GameObject Removeadds_btn;



	void Awake(){
		if(PlayerPrefs.GetInt ("RemoveAds") == 0){
			
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
			MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
			MoPubAds.loadAd (MoPubAds._interstitialOnExit);
			MoPubAds.loadAd (MoPubAds._locSelectionScene);
		}
	}

	void Start () {
		Time.timeScale=1f;
		if(PlayerPrefs.GetInt ("RemoveAds") == 0){
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			MoPubAds.showBanner ();
		}
}
	
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)){
			exit.SetActive(true);
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnExit);
			}
		}
		
		if(AudioListener.pause){
			sound_btn.GetComponent <Button>().image.overrideSprite = soundoff;
		}else{
			sound_btn.GetComponent <Button>().image.overrideSprite = null;
		}
		if(PlayerPrefs.GetInt ("RemoveAds") == 1){
			Removeadds_btn.SetActive(false);
		}else{
			Removeadds_btn.SetActive(true);
		}
	}

	/// <summary>
	/// Code 0 opens level selection (scene 1), 4 toggles all audio, 5 quits, and 6 and 7 close and
	/// open the exit panel. Code 3 and unlisted codes do nothing.
	/// </summary>
	public void Buttons(int j){
		switch (j){
		case 0:
			
			Application.LoadLevel (1);


			break;
		case 1 :
			
			AGameUtils.moreAppsLink ();


			break;

		case 2 :
			
			AGameUtils.SendFeedbackMail ();

			break;
		case 3 :
			break;
		case 4:
			AudioListener.pause=!(AudioListener.pause);
			break;
		case 5 :
			

			Application.Quit ();
			break;
		case 6 :
			//back button
			exit.SetActive(false);

			break;
		case 7 :
			//Exit Show
			exit.SetActive(true);
			if(PlayerPrefs.GetInt ("RemoveAds") == 0){
				MoPubAds.showAd (MoPubAds._interstitialOnExit);
			}
			break;
		}
		}
}

/*
 * Shows ads for a scene. On Awake it loads a MoPub interstitial only while the RemoveAds
 * preference is 0, then starts Heyzap. Start fetches a rewarded ad, writes its completion state to
 * my_text, and either shows the interstitial and the remove-ads button or hides that button.
 * Buttons call btnEvents with a name string.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class MyScript : MonoBehaviour {

	public Text my_text;
	public GameObject btn_removeAds;

	void Awake(){
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		}
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 1);
		HeyzapAds.ShowMediationTestSuite();
	}

	void Start(){
		HZIncentivizedAd.Fetch ();

		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ( adState.Equals("incentivized_result_complete") ) {
				my_text.text="reward shown";
			}
			if ( adState.Equals("incentivized_result_incomplete") ) {
				my_text.text="reward not shown";
			}
		};

		HZIncentivizedAd.SetDisplayListener(listener);

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
			btn_removeAds.SetActive(true);
		} else {
			btn_removeAds.SetActive(false);
		}
	}
	public void btnEvents(string name){
		if (name == "reward") {
			if (HZIncentivizedAd.IsAvailable ()) {
				HZIncentivizedAd.Show ();
				// Fetches right after Show so that a later "reward" press can find an ad already
				// available.
				HZIncentivizedAd.Fetch ();
				my_text.text="shown";
			} else {
				HZIncentivizedAd.Fetch ();
				my_text.text="not shown";
			}

		} else if(name == "inapp"){
			if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				btn_removeAds.SetActive(false);
			}
		}

	}
}

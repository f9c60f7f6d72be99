// Stand-in for the MoPub ad SDK: the ad unit ids that src/ names (placeholders) and what was loaded
// and shown; no network. An interstitial shows only once loaded, and showing uses it up.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds {
	public const string _bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
	public const string _interstitialOnStartId = "YOUR_START_AD_UNIT_ID";
	public const string _interstitialOnExit = "YOUR_EXIT_AD_UNIT_ID";
	public const string _interstitialOnSelectionId = "YOUR_SELECTION_AD_UNIT_ID";
	public const string _locSelectionScene = "YOUR_LEVEL_SELECTION_AD_UNIT_ID";
	public const string _interstitialOnGpEndId = "YOUR_GAMEPLAY_END_AD_UNIT_ID";
	public const string _interstitialOnPauseRestart = "YOUR_PAUSE_RESTART_AD_UNIT_ID";
	public const string _interstitialOnPauseReturn = "YOUR_PAUSE_RETURN_AD_UNIT_ID";

	public static readonly HashSet<string> loaded = new HashSet<string> ();
	public static readonly List<string> shown = new List<string> ();
	public static string banner;
	public static bool bannerShown;

	public static void loadAd (string adUnitId) {
		loaded.Add (adUnitId);
	}

	public static void showAd (string adUnitId) {
		if (loaded.Remove (adUnitId)) {
			shown.Add (adUnitId);
			Debug.Log ("Ad shown: " + adUnitId);
		}
	}

	public static void initBanner (string adUnitId, MoPubAdPosition position) {
		banner = adUnitId;
	}

	public static void showBanner () {
		bannerShown = banner != null;
	}

	public static void hideBanner () {
		bannerShown = false;
	}
}

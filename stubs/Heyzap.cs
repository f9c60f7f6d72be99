// Stand-in for the Heyzap ad SDK: no network. A fetched video is available until it is shown, and
// the viewer's result reaches the listener at the next frame, when the video closes.
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public static void Start (string publisherId, int options) {
			Debug.Log ("Heyzap started");
		}

		public static void ShowMediationTestSuite () { }
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);

		/// <summary>
		/// Set by a test: whether the network has a video to fetch, and whether the viewer closes
		/// it early.
		/// </summary>
		public static bool networkHasVideo = true, viewerClosesEarly;
		static bool available;
		static AdDisplayListener listener;

		public static void Fetch () {
			available = networkHasVideo;
		}

		public static bool IsAvailable () {
			return available;
		}

		public static void SetDisplayListener (AdDisplayListener value) {
			listener = value;
		}

		public static void Show () {
			if (available) {
				available = false;
				AdDisplayListener shownTo = listener;
				string result = viewerClosesEarly ? "incentivized_result_incomplete" : "incentivized_result_complete";
				Engine.nextFrame.Enqueue (() => shownTo?.Invoke (result, "default"));
			}
		}
	}
}

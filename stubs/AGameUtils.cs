// Stand-in for the maker's utility class: opens its links through Application.OpenURL, with
// placeholder addresses.
using UnityEngine;

public static class AGameUtils {
	public static void moreAppsLink () {
		Application.OpenURL ("market://search?q=pub:YOUR_PUBLISHER_NAME");
	}

	public static void SendFeedbackMail () {
		Application.OpenURL ("mailto:YOUR_FEEDBACK_EMAIL?subject=Feedback");
	}
}

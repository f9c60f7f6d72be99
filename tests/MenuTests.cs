using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using Xunit;

public class MenuTests : Session {

	[Fact]
	public void MainMenuButtons () {
		Open (0);
		MainMenu menu = Find<MainMenu> ();
		Assert.Contains (MoPubAds._interstitialOnStartId, MoPubAds.shown);
		Assert.True (MoPubAds.bannerShown);
		Assert.True (menu.Removeadds_btn.activeSelf);
		// Button 4 mutes all audio and sets the sound-off sprite.
		menu.Buttons (4);
		Engine.Frame (0.02f);
		Assert.True (AudioListener.pause);
		Assert.Same (menu.soundoff, menu.sound_btn.GetComponent<Button> ().image.overrideSprite);
		// An Escape press, handled during the next frame, opens the exit dialog and shows the exit
		// interstitial.
		Input.keysDown.Add (KeyCode.Escape);
		Engine.Frame (0.02f);
		Assert.True (menu.exit.activeSelf);
		Assert.Contains (MoPubAds._interstitialOnExit, MoPubAds.shown);
		// Button 6 closes the exit dialog and button 7 opens it again.
		menu.Buttons (6);
		Assert.False (menu.exit.activeSelf);
		menu.Buttons (7);
		Assert.True (menu.exit.activeSelf);
		// Button 1 opens a store URL and button 2 opens a mail URL.
		menu.Buttons (1);
		Assert.StartsWith ("market:", Application.openedURL);
		menu.Buttons (2);
		Assert.StartsWith ("mailto:", Application.openedURL);
		menu.Buttons (5);
		Assert.True (Application.quitCalled);
		menu.Buttons (0);
		Engine.Frame (0.02f);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RemovedAdsAreNeitherLoadedNorShown () {
		// With RemoveAds set before the menu opens, no ads are loaded or shown, no banner appears
		// and the remove-ads button is hidden.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Open (0);
		Assert.Empty (MoPubAds.loaded);
		Assert.Empty (MoPubAds.shown);
		Assert.False (MoPubAds.bannerShown);
		Assert.False (Find<MainMenu> ().Removeadds_btn.activeSelf);
	}

	[Fact]
	public void LevelSelectionLoadsOnlyUnlockedLevels () {
		Open (1);
		// Button 11 goes back to scene 0.
		Find<LevelSelection> ().Buttons (11);
		Engine.Frame (0.02f);
		Assert.Equal (0, Application.loadedLevel);
		// With "level" at 3, levels 0 to 3 are unlocked and 4 to 9 stay locked.
		PlayerPrefs.SetInt ("level", 3);
		Open (1);
		LevelSelection selection = Find<LevelSelection> ();
		for (int i = 0; i < 10; i++) {
			Assert.Equal (i > 3, selection.Level_locks [i].activeSelf);
		}
		// Button n sets play_level to n - 1, and button 10 then starts it.
		selection.Buttons (4);
		selection.Buttons (10);
		Engine.Frame (0.02f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (3, LevelSelection.play_level);
		selection.Buttons (2);
		selection.Buttons (10);
		Engine.Frame (0.02f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (2, LevelSelection.play_level);
	}

	[Fact]
	public void LoadingScreenLoadsTheGame () {
		// The loading screen, scene 2, moves on to the game scene 3 after one frame.
		Engine.Load (2);
		Assert.Equal (2, Application.loadedLevel);
		Engine.Frame (0.02f);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void AdTestScreenShowsOrFetchesRewardedVideo () {
		Open (Scenes.AdTest);
		MyScript ads = Find<MyScript> ();
		Assert.True (ads.btn_removeAds.activeSelf);
		// The text reads "shown" as soon as the video starts and "reward shown" once a frame has
		// finished it.
		ads.btnEvents ("reward");
		Assert.Equal ("shown", ads.my_text.text);
		Engine.Frame (0.02f);
		Assert.Equal ("reward shown", ads.my_text.text);
		// A video closed early sets "reward not shown".
		HZIncentivizedAd.viewerClosesEarly = true;
		ads.btnEvents ("reward");
		Engine.Frame (0.02f);
		Assert.Equal ("reward not shown", ads.my_text.text);
		// With no video fetched, the text reads "not shown" at once.
		HZIncentivizedAd.networkHasVideo = false;
		HZIncentivizedAd.Fetch ();
		ads.btnEvents ("reward");
		Assert.Equal ("not shown", ads.my_text.text);
		ads.btnEvents ("inapp");
		Assert.False (ads.btn_removeAds.activeSelf);
	}

	[Fact]
	public void MarkerDrawsYellowSphere () {
		Game_Manager game = Play (0);
		// The recorded spheres are cleared first, so only the marker's sphere from this draw is
		// counted.
		Gizmos.spheres.Clear ();
		Engine.DrawGizmos ();
		GameObject view = Route (game).checkPoints [2].transform.Find ("ViewPoint").gameObject;
		var sphere = Assert.Single (Gizmos.spheres);
		Assert.Equal (view.transform.position, sphere.center);
		Assert.Equal (view.GetComponent<MyGizmos> ().size, sphere.radius);
		Assert.Equal (Color.yellow, sphere.color);
	}
}

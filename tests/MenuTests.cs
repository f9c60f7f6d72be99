using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {

	[Fact]
	public void PlayOpensLevelSelection () {
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.exit = new GameObject ("Exit");
		menu.sound_btn = new GameObject ("Sound", typeof (RectTransform), typeof (Image), typeof (Button));
		menu.Removeadds_btn = new GameObject ("RemoveAds");
		Engine.Frame (0.02f);
		menu.Buttons (0);
		Engine.Frame (0.02f);
		Assert.Equal (1, Application.loadedLevel);
	}
}

using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void FirstLaunchSeedsSettingsPlaysMusicAndKeepsOneLoadingScreenAndAdsController () {
		Play.FirstLaunch ();
		Assert.Equal (1, PlayerPrefs.GetInt ("ingr1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ingr2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.True (Play.Get<AudioSource> ("LoadingScreen").isPlaying);
		Assert.All (new[] { "Play", "Rate", "MoreGames", "Exit" }, name => Assert.True (Play.Active (name)));

		Play.Click ("Play");
		Play.Click ("TimeMode");
		Play.Click ("MenuButton");
		string screen = Host.Describe ();
		Assert.Single (screen.Split ('\n'), line => line.StartsWith ("LoadingScreen"));
		Assert.Single (screen.Split ('\n'), line => line.StartsWith ("AdsController"));
		Assert.True (Play.Active ("Play"));
		Assert.True (Play.Get<AudioSource> ("LoadingScreen").isPlaying);
	}
}

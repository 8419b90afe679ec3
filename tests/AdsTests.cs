/*
 * Checks that AdsController loads an interstitial once at launch and that FullScreenAds(3) shows
 * it only on the third call, which also logs its close.
 */
using UnityEngine;
using Xunit;

public class AdsTests {

	[Fact]
	public void FullScreenAdsShowsTheInterstitialLoadedAtStartOnTheCountthCall () {
		Play.FirstLaunch ();
		Assert.Equal (1, Play.Count ("HandleInterstitialLoaded event received."));
		var ads = Play.Get<AdsController> ("AdsController");

		ads.FullScreenAds (3);
		ads.FullScreenAds (3);
		Assert.Equal (0, Play.Count ("ad network: interstitial shown"));

		ads.FullScreenAds (3);
		Assert.Equal (1, Play.Count ("ad network: interstitial shown"));
		Assert.Equal (1, Play.Count ("HandleInterstitialClosed event received"));
	}
}

/*
 * Stand-in for the ad network behind the plug-in: it fills every request, logs the banner shown or
 * hidden, and shows a loaded interstitial once (opened, closing, closed), after which nothing is
 * loaded until the next request.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common {

	internal class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		readonly IAdListener listener;
		bool loaded;

		public AdNetworkClient (IAdListener listener) {
			this.listener = listener;
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void CreateInterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			listener.FireAdLoaded ();
		}

		public void ShowBannerView () {
			Debug.Log ("ad network: banner shown");
		}

		public void HideBannerView () {
			Debug.Log ("ad network: banner hidden");
		}

		public void DestroyBannerView () {
			loaded = false;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void ShowInterstitial () {
			if (!loaded)
				return;
			loaded = false;
			Debug.Log ("ad network: interstitial shown");
			listener.FireAdOpened ();
			listener.FireAdClosing ();
			listener.FireAdClosed ();
		}

		public void DestroyInterstitial () {
			loaded = false;
		}
	}
}

/*
 * Stand-in for the ad plug-in's API classes that AdsController uses: BannerView and InterstitialAd
 * raise the listener events and work through a client (here the stand-in ad network), AdRequest
 * with its Builder, AdSize and AdFailedToLoadEventArgs.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	/// <summary>The events that a banner and an interstitial raise alike.</summary>
	public abstract class AdView : IAdListener {
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		void IAdListener.FireAdLoaded () {
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdFailedToLoad (string message) {
			AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = message });
		}

		void IAdListener.FireAdOpened () {
			AdOpened?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdClosing () {
			AdClosing?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdClosed () {
			AdClosed?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdLeftApplication () {
			AdLeftApplication?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView {
		readonly IGoogleMobileAdsBannerClient client;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			client = new AdNetworkClient (this);
			client.CreateBannerView (adUnitId, adSize, position);
		}

		/// <summary>
		/// In this stub every LoadAd, for a banner or an interstitial, succeeds at once and fires
		/// AdLoaded before it returns; the real plug-in loads over the network, raises the event
		/// later and can fail.
		/// </summary>
		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		public void Show () {
			client.ShowBannerView ();
		}

		public void Hide () {
			client.HideBannerView ();
		}
	}

	public class InterstitialAd : AdView {
		readonly IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd (string adUnitId) {
			client = new AdNetworkClient (this);
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		public bool IsLoaded () {
			return client.IsLoaded ();
		}

		public void Show () {
			client.ShowInterstitial ();
		}

		public void Destroy () {
			client.DestroyInterstitial ();
		}
	}
}

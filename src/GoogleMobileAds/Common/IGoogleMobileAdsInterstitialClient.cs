/*
 * Declares the full-screen ad client contract: it creates one for an ad unit, loads a request,
 * reports whether it is loaded, shows it and destroys it.
 */
namespace GoogleMobileAds.Common {
  internal interface IGoogleMobileAdsInterstitialClient {
    #region Interstitial client

    void CreateInterstitialAd(string adUnitId);

    void LoadAd(GoogleMobileAds.Api.AdRequest request);

    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();

    #endregion
  }
}

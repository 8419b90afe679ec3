/*
 * Declares the banner client contract: it creates a view for an ad unit, size and screen position,
 * then loads a request, shows, hides or destroys it.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  internal interface IGoogleMobileAdsBannerClient {
    #region Banner view client

    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();

    #endregion
  }
}

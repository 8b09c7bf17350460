using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  internal interface IGoogleMobileAdsBannerClient
  {
    // Creates a BannerView.
    void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);

    // Send a asynchronous request to load an ad for the created BannerView.
    void LoadAd (AdRequest request);

    // Display the banner view on the screen.
    void ShowBannerView ();

    // Hide the banner view from the screen.
    void HideBannerView ();

    // Destroy the banner view.
    void DestroyBannerView ();
  }
}

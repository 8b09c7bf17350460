using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  internal interface IGoogleMobileAdsInterstitialClient
  {
    // Creates an interstitial ad.
    void CreateInterstitialAd (string adUnitId);

    // Send a asynchronous request to load an ad for the created interstitial ad.
    void LoadAd (AdRequest request);

    // Returns whether or not the interstitial has been loaded.
    bool IsLoaded ();

    // Shows the interstitial to the user.
    void ShowInterstitial ();

    // Destroys the interstitial.
    void DestroyInterstitial ();

    // Set in-app purchase params
    void SetInAppPurchaseParams (IInAppPurchaseListener listener, string androidPublicKey);
  }
}

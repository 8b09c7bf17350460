using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  internal interface IInAppPurchaseListener
  {
    // Called when an inapp purchase occurs.
    void FireOnInAppPurchaseFinished (IInAppPurchaseResult result);
    
    // Returns whether or not a purchase should be made by Admob.
    bool FireIsValidPurchase (string sku);
  }
}

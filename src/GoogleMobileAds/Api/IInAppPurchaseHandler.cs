namespace GoogleMobileAds.Api
{
  // The interface to expose events relevant to handling in-app purchases. It called when an
  // in-app purchase is completed.
  public interface IInAppPurchaseHandler
  {
    // Called when an in app purchase is finished.
    void OnInAppPurchaseFinished (IInAppPurchaseResult result);

    // Returns whether or not a purchase is valid for an android app, returns true by default.
    // This specific check is DANGEROUS! The safer method would be to do these validations
    // on a server that you control:
    // http://developer.android.com/training/in-app-billing/purchase-iab-products.html#verify-purchase
    // http://developer.android.com/google/play/billing/billing_library_overview.html#Overview

    bool IsValidPurchase (string sku);

    // The AndroidPublicKey of an app used for doing client side verification. This specific 
    // check is DANGEROUS. The safer method would be to do these validations
    // on a server that you control:
    // http://developer.android.com/training/in-app-billing/purchase-iab-products.html#verify-purchase
    // http://developer.android.com/google/play/billing/billing_library_overview.html#Overview

    string AndroidPublicKey { get; }
  }
}

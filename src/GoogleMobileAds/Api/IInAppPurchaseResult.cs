namespace GoogleMobileAds.Api
{
  // Represents the result of an in-app purchase returned from OnInAppPurchaseFinished handler.
  public interface IInAppPurchaseResult
  {
    // Finishes the currently pending purchase.
    void FinishPurchase ();

    // The product Id of the purchased item.
    string ProductId { get; }
  }
}

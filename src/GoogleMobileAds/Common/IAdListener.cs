namespace GoogleMobileAds.Common
{
  /// <summary>
  /// All callbacks are called from the main Unity thread.
  /// </summary>
  internal interface IAdListener
  {
    void FireAdLoaded ();

    void FireAdFailedToLoad (string message);

    void FireAdOpened ();

    void FireAdClosing ();

    void FireAdClosed ();

    void FireAdLeftApplication ();

  }
}

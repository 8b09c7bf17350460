namespace GoogleMobileAds.Api
{
  public enum AdPosition
  {
    // Align the ad view to the top of the screen.
    Top,

    // Align the ad view to the bottom of the screen.
    Bottom,

    // Align the ad view to the top left of the screen.
    TopLeft,

    // Align the ad view to the top right of the screen.
    TopRight,

    // Align the ad view to the bottom left of the screen.
    BottomLeft,

    // Align the ad view to the bottom right of the screen.
    BottomRight,
  }
}

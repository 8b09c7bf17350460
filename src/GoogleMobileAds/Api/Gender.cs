namespace GoogleMobileAds.Api
{
  public enum Gender
  {
    // Unknown gender.
    Unknown,

    // Male gender.
    Male,

    // Female gender.
    Female
  }
}

/*
 * Gender choices for the Google Mobile Ads API, with Unknown as 0 and so the default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}

// Stands in for the Google Mobile Ads plugin's AdSize and AdRequest: the ad service isn't rebuilt.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}

// Stand-in for the Google Mobile Ads SDK's start-up, request and placement types: there is no ad
// network here.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Nothing to start: the stand-in's ads answer by themselves.
        /// </summary>
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        Top
    }

    public class Reward : System.EventArgs
    {
    }

    public class CustomNativeTemplateAd
    {
    }
}

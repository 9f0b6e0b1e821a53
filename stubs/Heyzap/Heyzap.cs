// Stand-in for the Heyzap ads SDK (an ad network, not rebuilt here): each call prints what would show.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisher_id, int options)
        {
            Console.WriteLine("Ads started for " + publisher_id);
        }
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_BOTTOM = "bottom";

        public enum AdMobSize { BANNER }
        public enum FacebookSize { BANNER_HEIGHT_50 }

        public string Position;
        public AdMobSize SelectedAdMobSize;
        public FacebookSize SelectedFacebookSize;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions showOptions)
        {
            Console.WriteLine("Banner ad at the " + showOptions.Position + " (" + showOptions.SelectedAdMobSize + ")");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("Interstitial ad");
        }
    }
}

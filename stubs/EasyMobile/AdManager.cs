// Stand-in for the EasyMobile ads service: there is no ad network here, so a rewarded ad is
// always ready and completes as soon as it is shown; every ad shown is reported on standard error.
using System;
using UnityEngine;

namespace EasyMobile
{
    public enum BannerAdPosition { Bottom }

    public enum BannerAdSize { Banner }

    public static class AdManager
    {
        static bool showing_banner;

        /// <summary>Raised when a rewarded ad has been watched to the end.</summary>
        public static event Action RewardedAdCompleted;

        public static bool IsRewardedAdReady() { return true; }

        public static void ShowRewardedAd()
        {
            Engine.Report("rewarded ad shown");
            RewardedAdCompleted?.Invoke();
        }

        public static void ShowInterstitialAd() { Engine.Report("interstitial ad shown"); }

        public static void ShowBannerAd(BannerAdPosition position, BannerAdSize size)
        {
            showing_banner = true;
            Engine.Report("banner ad shown");
        }

        public static bool IsShowingBannerAd() { return showing_banner; }

        public static void HideBannerAd()
        {
            showing_banner = false;
            Engine.Report("banner ad hidden");
        }
    }
}

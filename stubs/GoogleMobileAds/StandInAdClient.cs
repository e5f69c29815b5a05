// Stand-in for the device's ad SDK behind the banner and interstitial clients: it records what was
// created, loaded, shown and hidden, prints it, and draws nothing. An interstitial is spent once shown.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private string kind;
        private bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner";
            Debug.Log("Ads: banner created, " + adSize.Width + "x" + adSize.Height + " at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            kind = "interstitial";
            Debug.Log("Ads: interstitial created");
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ads: " + kind + " loaded");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Debug.Log("Ads: banner shown");
        }

        public void HideBannerView()
        {
            Debug.Log("Ads: banner hidden");
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Debug.Log("Ads: interstitial shown");
        }

        public void DestroyBannerView()
        {
            Debug.Log("Ads: banner destroyed");
        }

        public void DestroyInterstitial()
        {
            Debug.Log("Ads: interstitial destroyed");
        }
    }
}

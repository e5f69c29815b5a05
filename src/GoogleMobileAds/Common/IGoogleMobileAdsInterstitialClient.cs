namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // The client interface for Google Mobile Ads.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads a interstitial ad.
        void LoadAd(AdRequest request);

        // Checks if the interstitial ad loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}

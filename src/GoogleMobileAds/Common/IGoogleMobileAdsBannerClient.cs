using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // The client interface for Google Mobile Ads.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates the banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a Banner ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}

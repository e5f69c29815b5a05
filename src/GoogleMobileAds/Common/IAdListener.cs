using System;

namespace GoogleMobileAds.Common
{
    // Delegate for handling Ad Events
    internal interface IAdListener
    {
        // Ad Event that fires when an ad is loaded
        void FireAdLoaded();

        // Ad Event that fires when an ad fails to load. Contains the error message.
        void FireAdFailedToLoad(string message);

        // Ad Event that fires when an ad opens an overlay on the app.
        void FireAdOpened();

        // Ad Event that fires when the ad closes an overlay and it's returning focus to the app.
        void FireAdClosing();

        // Ad Event that fires when the ad closes an overlay and it has returned focus to the app.
        void FireAdClosed();

        // Ad event that fies when a click causes the user to leave the application. For example, the 
        // Google Play Store or the device browser was launched to complete an intent.
        void FireAdLeftApplication();
    }
}

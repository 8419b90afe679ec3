namespace GoogleMobileAds.Common {
    // Represents an ad listener. Extend class to be notified of ad events.
    internal interface IAdListener {

        // Called when an ad is loaded.
        void FireAdLoaded();

        // Called when an ad request failed. 
        void FireAdFailedToLoad(string message);

        // Called when an ad is opened.
        void FireAdOpened();

        // Called just before dismissing an Activity (usually interstitial).
        void FireAdClosing();

        // Called when an ad is closed.
        void FireAdClosed();

        // Called when an ad requests an application to be launched (usually the Play Store).
        void FireAdLeftApplication();
    }
}

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        // Initialize the Mobile Ads SDK.
        void Initialize(string appId);

        // Sets the app's audio volume to be used by Google Mobile Ads SDK.
        void SetApplicationVolume(float volume);

        // Sets the app's muted state to be used by Google Mobile Ads SDK.
        void SetApplicationMuted(bool muted);
    }
}

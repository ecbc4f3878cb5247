namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the Mobile Ads Client.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the app volume.
        /// </summary>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets the mute state of the app.
        /// </summary>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Sets whether the app will pause when it is backgrounded.
        /// </summary>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}

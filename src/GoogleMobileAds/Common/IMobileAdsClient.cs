namespace GoogleMobileAds.Common {
    /// <summary>
    /// Interface for making Google Mobile Ads calls on the Google Mobile Ads client object.
    /// </summary>
    public interface IMobileAdsClient {
        /// <summary>
        /// Initialize Google Mobile Ads.
        /// </summary>
        void Initialize(string appId);

        /// <summary>
        /// Sets the volume to be used when playing a video ad.
        /// </summary>
        /// <param name="volume">The volume from 0.0f to 1.0f.</param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Sets whether all audio played by the app should be muted.
        /// </summary>
        /// <param name="muted">Whether all audio is muted or not.</param>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Specifies whether to pause ad playback when the app goes in the background.
        /// This only applies to iOS.
        /// </summary>
        /// <param name="pause">If set to <c>true</c> pause.</param>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}

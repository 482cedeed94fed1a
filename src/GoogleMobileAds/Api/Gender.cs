namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender of user or the person to whom ad is displayed.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so an unset Gender defaults to it (0).
        /// </summary>
        Unknown,

        Male,

        Female,
    };
}

namespace GoogleMobileAds.Api
{
    // Defines the different types of native ads that can be shown.
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so it is also the default value 0.
        /// </summary>
        CustomTemplate,  // A custom native ad template.
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///   Defines values indicating a Gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender reads as Unknown.
        /// </summary>
        Unknown,
        Male,
        Female,
    }

    /// <summary>
    ///   Defines native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        ///   Custom Template format.
        /// </summary>
        CustomTemplate,
    }
}

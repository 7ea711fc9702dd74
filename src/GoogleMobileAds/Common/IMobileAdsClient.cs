namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the mobile ads client with an app id.
        /// </summary>
        void Initialize(string appId);
    }
}

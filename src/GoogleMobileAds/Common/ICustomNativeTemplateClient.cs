namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Reads a custom template ad's assets by key, and records clicks and impressions.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}

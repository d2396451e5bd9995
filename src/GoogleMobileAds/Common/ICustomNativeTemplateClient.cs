using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        // Gets the template ID associated with the native template ad.
        string GetTemplateId();

        // Gets an image corresponding to a given key.
        byte[] GetImageByteArray(string key);

        // Gets the list of available asset (image and text) keys.
        List<string> GetAvailableAssetNames();

        // Gets a string corresponding to a given key.
        string GetText(string key);

        // Simulates a click on the specified asset.
        void PerformClick(string assetName);

        // Records impression for the native template ad.
        void RecordImpression();
    }
}

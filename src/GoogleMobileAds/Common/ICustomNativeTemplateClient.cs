using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Custom native template ad client interface.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns an image for the given key.
        /// </summary>
        /// <param name="key">
        /// The image key.
        /// </param>
        /// <returns>
        /// An image or null if it's not found.
        /// </returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns the keys for all images mapped to this object.
        /// </summary>
        /// <value>
        /// The keys.
        /// </value>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the string that should be displayed to the user for the given key.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The text or null if it's not defined.
        /// </returns>
        string GetText(string key);

        /// <summary>
        /// Performs the click action.
        /// </summary>
        /// <param name="assetName">
        /// Asset name.
        /// </param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression.
        /// </summary>
        void RecordImpression();
    }
}

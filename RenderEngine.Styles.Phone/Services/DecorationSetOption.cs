using System;
using System.Linq;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

using RenderEngine.Styles.TemplateData;
using System.IO;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Used by the UI to present IDecorationSetOption
    /// </summary>
    public class DecorationSetOption : IDecorationSetOption
    {
        /// <summary>
        /// Gets or sets a display for use in the UI
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the index - Should be the same as the array index
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets an optional thumbnail image to use in the UI
        /// </summary>
        public string ThumbnailPath { get; set; }


        /// <summary>
        /// Initializes an empty DecorationSetOption
        /// </summary>
        public DecorationSetOption()
        { }

        /// <summary>
        /// Creates DecorationSetOption objects from the style template data
        /// </summary>
        public DecorationSetOption(AssetSet src, int index, string languageCode, string styleFolder)
        {
            // Get the display name
            DisplayName = Helper.GetLocalizedString(src.LocalizedDisplayName, languageCode, (index + 1).ToString());

            // Determine the index
            Index = index;

            // Determine the thumbnail
            if (!string.IsNullOrWhiteSpace(src.ThumbnailPath))
            {
                // Blank or whitespace-only paths leave ThumbnailPath null, so the UI must allow
                // for no thumbnail. A relative path is resolved against styleFolder. Path.Combine
                // returns a rooted src.ThumbnailPath unchanged.
                ThumbnailPath = Path.Combine(styleFolder, src.ThumbnailPath);
            }
        }
    }
}

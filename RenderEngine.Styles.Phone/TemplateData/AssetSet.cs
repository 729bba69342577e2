using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// Encapsulates a list of assets and provides any localized names for them that could be used in UI
    /// </summary>
    public partial class AssetSet
    {
        /// <summary>
        /// Localized names are child elements; a null or empty list leaves the set with no display
        /// name.
        /// </summary>
        public List<LocalizedString> LocalizedDisplayName { get; set; }
        /// <summary>
        /// Typed as AssetList, whose XmlInclude attributes cover every derived asset type the
        /// serializer may meet in this list.
        /// </summary>
        public AssetList Assets { get; set; }
        public string ThumbnailPath { get; set; }
    }

    /// <summary>
    /// Base class that represents an asset
    /// </summary>
    [XmlInclude(typeof(ImageAsset)), XmlInclude(typeof(VideoAsset)), XmlInclude(typeof(ImageSequenceAsset))]
    public partial class AssetBase
    {
        /// <summary>
        /// Size is written as a child element, unlike Path, which is an attribute.
        /// </summary>
        public SizeInt32 Size { get; set; }

        /// <summary>
        /// Path may be to an image or a video, depending on the asset type.
        /// </summary>
        [XmlAttribute]
        public string Path { get; set; }
    }

    /// <summary>
    /// A still image asset
    /// </summary>
    public partial class ImageAsset : AssetBase { }

    /// <summary>
    /// A video clip asset
    /// </summary>
    public partial class VideoAsset : AssetBase
    {
        public TIMESPAN Duration { get; set; }

        // Need to make sure this is embedded and aliased in the project structure somehow
        [XmlAttribute]
        //! Badness: Style Implementation Issue.  Styles should not be dependent on the disk images needing to exist.
        public string MaskPath { get; set; }
    }

    /// <summary>
    /// An image sequence asset
    /// </summary>
    public partial class ImageSequenceAsset : AssetBase
    {
        /// <summary>
        /// XmlSerializer keeps list order, so the paths come back in the order written. They are
        /// separate from the inherited Path.
        /// </summary>
        public List<string> Images { get; set; }
    }
}

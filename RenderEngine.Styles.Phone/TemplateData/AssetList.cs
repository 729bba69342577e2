using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// These XmlInclude attributes let XmlSerializer read and write each derived asset type held in
    /// the list.
    /// </summary>
    [XmlInclude(typeof(ImageAsset)), XmlInclude(typeof(VideoAsset)), XmlInclude(typeof(ImageSequenceAsset))]
    //! Badness: Our method of selecting media is not strong enough. 
    public class AssetList : List<AssetBase>
    {
        public AssetList() : base() { }
        public AssetList(IEnumerable<AssetBase> collection) : base(collection) { }
        public AssetList(int capacity) : base(capacity) { }
    }
}

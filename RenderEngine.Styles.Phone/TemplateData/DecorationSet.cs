using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// Describes global decorations (Assets) that are applicable to the entire style
    /// </summary>
    public partial class DecorationSetDefinition
    {
        public DecorationSetDefinition()
        {
            // Decorations are optional unless the XML sets IsOptional to false.
            IsOptional = true;
        }
        
        /// <summary>
        /// A public field rather than a property; XmlSerializer still writes it as a child element.
        /// </summary>
        public List<AssetNickname> AssetNickNames;

        [XmlAttribute]
        public bool IsOptional { get; set; }
        public List<LocalizedString> LocalizedDisplayName { get; set; }
        public List<AssetSet> AssetSets { get; set; }
    }
}

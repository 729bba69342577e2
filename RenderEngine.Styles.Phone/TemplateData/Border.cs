using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    /// <summary>
    /// Describes the border around the clip.
    /// </summary>
    public partial class Border
    {
        /// <summary>
        /// No constructor sets defaults, so omitted attributes read back as zero values.
        /// </summary>
        [XmlAttribute]
        public eStrokeStyle StrokeStyle { get; set; }
        [XmlAttribute]
        public int StrokeWidth { get; set; }
        [XmlAttribute]
        public eStyleColor Color { get; set; }
    }
}

/*
 * Describes one downloadable variant of a style: its download flags, size in bytes and path, all
 * as XML attributes.
 */
using RenderEngine.Styles.Services;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData.Downloadable
{
    public partial class StylePackage
    {
        [XmlAttribute]
        public eStyleDownloadFlags PackageFlags { get; set; }

        [XmlAttribute]
        public long TotalBytes { get; set; }

        [XmlAttribute]
        public string Path { get; set; }
    }
}

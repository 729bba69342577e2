/*
 * Integer width and height pair that XmlSerializer writes as attributes of the element, not as
 * child elements.
 */
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public struct SizeInt32
    {
        [XmlAttribute()]
        public int Width;

        [XmlAttribute()]
        public int Height;

        public SizeInt32(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}

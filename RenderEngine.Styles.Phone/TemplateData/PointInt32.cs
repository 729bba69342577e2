/*
 * Integer X and Y point that XmlSerializer writes as attributes, not child elements.
 */
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public struct PointInt32
    {
        [XmlAttribute()]
        public int X;

        [XmlAttribute()]
        public int Y;

        public PointInt32(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}

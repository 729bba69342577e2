/*
 * Holds a font family, weight, style and stretch that override a text element's format, serialized
 * as XML attributes.
 */
using RenderEngine.Styles.TemplateData;
using System.Xml.Serialization;

namespace RenderEngine.Styles.UserData
{
    public class TextFormatOverride
    {
        [XmlAttribute]
        public string FontFamilyName { get; set; }

        [XmlAttribute]
        public eFontWeight FontWeight { get; set; }

        [XmlAttribute]
        public eFontStyle FontStyle { get; set; }

        [XmlAttribute]
        public eFontStretch FontStretch { get; set; }

        /// <summary>
        /// Defaults are regular weight, normal style and normal stretch, with no family name.
        /// </summary>
        public TextFormatOverride()
        {
            FontWeight = eFontWeight.Regular;
            FontStyle = eFontStyle.Normal;
            FontStretch = eFontStretch.Normal;
        }

        /// <summary>
        /// Copies all four values from src, which must not be null. Later changes to either object
        /// do not affect the other.
        /// </summary>
        public TextFormatOverride(TextFormatOverride src)
        {
            FontFamilyName = src.FontFamilyName;
            FontWeight = src.FontWeight;
            FontStyle = src.FontStyle;
            FontStretch = src.FontStretch;
        }
    }
}

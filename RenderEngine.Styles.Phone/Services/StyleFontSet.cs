/*
 * Builds the per-language fonts of a style from its FontSet definition. Each of the five text
 * roles gets a StyleFont picked for the language code, or null when the definition has none for
 * it. The fonts are exposed through the IStyleFontSet and IStyleFont interfaces, while settable
 * concrete properties carry the values for XML serialization.
 */
using RenderEngine.Styles.TemplateData;
using System.Xml.Serialization;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Fonts of a style for the current language.
    /// </summary>
    public class StyleFontSet : IStyleFontSet
    {
        /// <summary>
        /// Leaves every font null; XmlSerializer needs a parameterless constructor to create the
        /// object.
        /// </summary>
        public StyleFontSet()
        {
        }

        public StyleFontSet(FontSet src, string languageCode)
        {
            // A null FontSet leaves all five fonts null, the same result as missing font lists.
            if (src != null)
            {
                TitleFont = StyleFont.Create(src.TitleFont, languageCode);
                SubTitleFont = StyleFont.Create(src.SubTitleFont, languageCode);
                CaptionFont = StyleFont.Create(src.CaptionFont, languageCode);
                SubCaptionFont = StyleFont.Create(src.SubCaptionFont, languageCode);
                MaskFont = StyleFont.Create(src.MaskFont, languageCode);
            }
        }

        /// <summary>
        /// The interface view returns the same StyleFont object, and XmlIgnore keeps the serializer
        /// on the concrete property.
        /// </summary>
        [XmlIgnore]
        IStyleFont IStyleFontSet.TitleFont { get { return TitleFont; } }
        public StyleFont TitleFont { get; set; }

        [XmlIgnore]
        IStyleFont IStyleFontSet.SubTitleFont { get { return SubTitleFont; } }
        public StyleFont SubTitleFont { get; set; }

        [XmlIgnore]
        IStyleFont IStyleFontSet.CaptionFont { get { return CaptionFont; } }
        public StyleFont CaptionFont { get; set; }

        [XmlIgnore]
        IStyleFont IStyleFontSet.SubCaptionFont { get { return SubCaptionFont; } }
        public StyleFont SubCaptionFont { get; set; }

        [XmlIgnore]
        IStyleFont IStyleFontSet.MaskFont { get { return MaskFont; } }
        public StyleFont MaskFont { get; set; }
    }

    /// <summary>
    /// A font of a style.
    /// </summary>
    public class StyleFont : IStyleFont
    {
        public bool IsCustomFont { get; set; }
        public string FontFamilyName { get; set; }
        public eFontWeight FontWeight { get; set; }
        public eFontStyle FontStyle { get; set; }
        public eFontStretch FontStretch { get; set; }
        public int SizeInPixels { get; set; }

        /// <summary>
        /// Picks the font for the language out of the list; null when the list has none.
        /// </summary>
        internal static StyleFont Create(LocalizedFontList list, string languageCode)
        {
            if (list == null)
            {
                return null;
            }
            // When no entry matches the language, the role gets no font rather than a fallback.
            LocalizedFontDefinition localizedFont = LocalizedFontDefinition.GetLocalizedFont(list.Fonts, languageCode);
            if (localizedFont == null)
            {
                return null;
            }
            FontDefinition font = localizedFont.Font;
            // The definition's values are copied into a new object, so it no longer refers to the
            // template's FontDefinition.
            return new StyleFont()
            {
                IsCustomFont = font.CustomFont,
                FontFamilyName = font.FontFamily,
                FontWeight = font.FontWeight,
                FontStyle = font.FontStyle,
                FontStretch = font.FontStretch,
                SizeInPixels = font.SizePixels
            };
        }
    }
}

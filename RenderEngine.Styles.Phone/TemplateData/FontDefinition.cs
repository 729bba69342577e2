/*
 * Models fonts for styled text and picks a font for a given language. FontDefinition holds one
 * font's attributes, and LocalizedFontDefinition ties it to a language code. FontSet keeps a list
 * of such language variants for each of nine text roles, and GetLocalizedFont narrows a list to
 * one entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class FontDefinition
    {
        [XmlAttribute]
        public bool CustomFont { get; set; }

        [XmlAttribute]
        public string FontFile { get; set; }

        [XmlAttribute]
        public string FontFamily { get; set; }

        [XmlAttribute]
        public int SizePixels { get; set; }

        [XmlAttribute]
        public eFontWeight FontWeight { get; set; }

        [XmlAttribute]
        public eFontStyle FontStyle { get; set; }

        [XmlAttribute]
        public eFontStretch FontStretch { get; set; }
    }

    public class LocalizedFontDefinition
    {
        [XmlAttribute]
        public string LanguageCode { get; set; }

        public FontDefinition Font { get; set; }

        /// <summary>
        /// Tries three lookups in order and returns the first entry whose Font is set: an exact,
        /// case-sensitive code match, then the first entry sharing the two-letter prefix, then
        /// en-US in any case. For "fr-CA" it tries "fr-CA", then for example "fr-FR", then "en-US".
        /// It returns null when none of these has a font, and also for a null or empty list.
        /// </summary>
        public static LocalizedFontDefinition GetLocalizedFont(IEnumerable<LocalizedFontDefinition> fonts, string languageCode)
        {
			if (fonts == null || fonts.Count() == 0)
            {
                return null;
            }

			LocalizedFontDefinition font = fonts.FirstOrDefault(o => o.LanguageCode == languageCode);
			if (font != null && font.Font != null)
                return font;

			// A code shorter than two characters skips the prefix step.
			if (languageCode.Length >= 2)
			{
				string languageOnly = languageCode.Substring(0, 2);
				// Only the first prefix match is checked; if its Font is null, later entries with
				// the same prefix are not tried.
				font = fonts.FirstOrDefault(o => o.LanguageCode != null && o.LanguageCode.Length >= 2 && o.LanguageCode.Substring(0, 2) == languageOnly);
				if (font != null && font.Font != null)
					return font;
			}

			font = fonts.FirstOrDefault(o => string.Compare(o.LanguageCode, "en-US", System.StringComparison.OrdinalIgnoreCase) == 0);
			if (font != null && font.Font != null)
				return font;

			return null;
        }
    }

    public class LocalizedFontList
    {
        public List<LocalizedFontDefinition> Fonts { get; set; }
    }

    public class FontSet
    {
        public LocalizedFontList TitleFont { get; set; }
        public LocalizedFontList TitleShadowFont { get; set; }
        public LocalizedFontList SubTitleFont { get; set; }
        public LocalizedFontList SubTitleShadowFont { get; set; }
        public LocalizedFontList CaptionFont { get; set; }
        public LocalizedFontList CaptionShadowFont { get; set; }
        public LocalizedFontList SubCaptionFont { get; set; }
        public LocalizedFontList SubCaptionShadowFont { get; set; }
        public LocalizedFontList MaskFont { get; set; }
    }
}

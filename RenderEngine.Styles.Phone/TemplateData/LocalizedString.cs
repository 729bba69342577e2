/*
 * Picks a display string for a language from a set of localized variants, falling back to a
 * default supplied by the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class LocalizedString
    {
        [XmlAttribute]
        public string LanguageCode { get; set; }

        [XmlAttribute]
        public string DisplayString { get; set; }

        /// <summary>
        /// Follows the same lookup order as LocalizedFontDefinition.GetLocalizedFont: the exact
        /// case-sensitive code, then the first two-letter prefix match, then en-US ignoring case.
        /// An entry counts only if its DisplayString contains non-whitespace text; otherwise the
        /// next step runs. The defaultString is returned when every step fails or when the list is
        /// null or empty.
        /// </summary>
        public static string GetLocalizedString(IEnumerable<LocalizedString> strings, string languageCode, string defaultString)
        {
			if (strings == null || strings.Count() == 0)
            {
                return defaultString;
            }

			LocalizedString str = strings.FirstOrDefault(o => o.LanguageCode == languageCode);
			if (str != null && !string.IsNullOrWhiteSpace(str.DisplayString))
                return str.DisplayString;

			if (languageCode.Length >= 2)
			{
				string languageOnly = languageCode.Substring(0, 2);
				str = strings.FirstOrDefault(o => o.LanguageCode != null && o.LanguageCode.Length >= 2 && o.LanguageCode.Substring(0, 2) == languageOnly);
				if (str != null && !string.IsNullOrWhiteSpace(str.DisplayString))
					return str.DisplayString;
			}

			str = strings.FirstOrDefault(o => string.Compare(o.LanguageCode, "en-US", System.StringComparison.OrdinalIgnoreCase) == 0);
			if (str != null && !string.IsNullOrWhiteSpace(str.DisplayString))
				return str.DisplayString;
			
			return defaultString;
		}
    }
}

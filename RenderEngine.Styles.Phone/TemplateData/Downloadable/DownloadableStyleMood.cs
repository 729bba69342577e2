/*
 * Describes one mood of a downloadable style for XML serialization. Its localized names are stored
 * as child elements, while the thumbnail path and the small and large video preview paths are
 * stored as attributes.
 */
using RenderEngine.Styles.Services;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData.Downloadable
{
    public class DownloadableStyleMood
    {
        public List<LocalizedString> LocalizedDisplayName { get; set; }

        [XmlAttribute]
        public string ThumbnailPath { get; set; }

        [XmlAttribute]
        public string SmallVideoPreviewPath { get; set; }

        [XmlAttribute]
        public string LargeVideoPreviewPath { get; set; }

        [XmlIgnore]
        public string DisplayName
        {
            get
            {
				// Resolves the name for the current app language, trying the exact code, then the
				// two-letter prefix, then en-US, and finally "Unknown".
				return LocalizedString.GetLocalizedString(this.LocalizedDisplayName, LocalizationService.LanguageCode, "Unknown");
            }
        }
    }
}

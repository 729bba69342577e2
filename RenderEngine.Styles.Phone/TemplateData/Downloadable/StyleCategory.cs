/*
 * Describes a category of downloadable styles for XML serialization: localized names, an Editable
 * flag stored as an attribute, and the unsigned numbers listed under Styles.
 */
using RenderEngine.Styles.Services;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData.Downloadable
{
    public class StyleCategory
    {
        public List<LocalizedString> LocalizedDisplayName { get; set; }

        [XmlAttribute]
        public bool Editable { get; set; }

        public List<uint> Styles { get; set; }

        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                // Uses the same fallback order as any localized name, ending with "<<Styles>>"
                // when no entry has usable text.
                return LocalizedString.GetLocalizedString(this.LocalizedDisplayName, LocalizationService.LanguageCode, "<<Styles>>");
            }
        }
    }
}

/*
 * Root of a downloadable style catalog, pairing the list of styles with the categories that group
 * them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData.Downloadable
{
    public class DownloadableStyleCatalog2
    {
        public List<DownloadableStyle> Styles { get; set; }
        public List<StyleCategory> Categories { get; set; }
    }
}

/*
 * One filter, stored as a list of FilterBase layers.
 */
using System.Collections.Generic;

namespace RenderEngine.Styles.TemplateData
{
    public class FilterDefinition
    {
        public List<FilterBase> FilterLayers { get; set; }
    }
}

/*
 * Transition between scenes: a background colour, a layer list, and a duration in ticks that scene
 * timing adds to clip minimums.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public class TransitionDefinition
    {
        [XmlAttribute()]
        public eStyleColor BackgroundColor { get; set; }

        public TIMESPAN Duration { get; set; }

        public List<OverUnderlay> Layers { get; set; }
    }
}

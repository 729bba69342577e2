/*
 * Abstract base for scene definitions, holding the properties shared by every scene type:
 * background colour, nickname, filter index, the underlay and overlay layer lists, a transition
 * definition, and the scene-to-outro transition kind.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public abstract class SceneDefinitionBase
    {
        [XmlAttribute]
        public eStyleColor BackgroundColor { get; set; }

        [XmlAttribute]
        public string Nickname { get; set; }

        [XmlAttribute]
        public int FilterIndex { get; set; }

        public List<OverUnderlay> Underlays { get; set; }
        public List<OverUnderlay> Overlays { get; set; }

        public TransitionDefinition Transition { get; set; }

        public eSceneToOutroTransition SceneToOutroTransition { get; set; }

        public SceneDefinitionBase()
        {
            // A black background, FilterIndex -1 and the default outro transition stay in place
            // whenever the XML omits them.
            this.SceneToOutroTransition = eSceneToOutroTransition.Default;
            this.BackgroundColor = eStyleColor.Black;
            this.FilterIndex = -1;
        }
    }
}

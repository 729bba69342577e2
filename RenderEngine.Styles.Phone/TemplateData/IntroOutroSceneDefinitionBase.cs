/*
 * Shared base for intro and outro scenes, adding a scene length, a main title set and an
 * XML-attribute flag saying whether the scene is required.
 */
using System.Xml.Serialization;

namespace RenderEngine.Styles.TemplateData
{
    public abstract class IntroOutroSceneDefinitionBase : SceneDefinitionBase
    {
        #region Public Properties

        public TIMESPAN SceneLength { get; set; }

        public TitleSetDefinition MainTitleSet { get; set; }

        [XmlAttribute()]
        public bool Required { get; set; }

        #endregion

        #region Constructors
        public IntroOutroSceneDefinitionBase()
        {
            // A scene whose XML omits the Required attribute keeps this false.
            this.Required = false;
        }
        #endregion
    }
}

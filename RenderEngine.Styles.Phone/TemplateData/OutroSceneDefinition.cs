/*
 * Outro scene that also carries an audio fade length.
 */
namespace RenderEngine.Styles.TemplateData
{
    public class OutroSceneDefinition : IntroOutroSceneDefinitionBase
    {
        #region Public Properties
        public TIMESPAN AudioFadeLength { get; set; }
        #endregion

        #region Constructors

        public OutroSceneDefinition()
        {
            // Defaults the fade to one second (10,000,000 ticks) unless the XML supplies another
            // value.
            AudioFadeLength = TIMESPAN.FromSeconds(1);
        }
        #endregion
    }
}

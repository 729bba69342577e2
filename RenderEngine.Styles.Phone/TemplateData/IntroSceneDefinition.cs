/*
 * Intro scene type, adding nothing to the shared intro/outro base.
 */
namespace RenderEngine.Styles.TemplateData
{
    public class IntroSceneDefinition : IntroOutroSceneDefinitionBase
    {
    }
}

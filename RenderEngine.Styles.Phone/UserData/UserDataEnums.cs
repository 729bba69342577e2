/*
 * Defines choices for user edits: how a text color is overridden, what kind of asset a scene
 * holds, and which audio track is used.
 */
using RenderEngine.Media;
using RenderEngine.Styles.Services;
using RenderEngine.Styles.TemplateData;
using Windows.Storage;

namespace RenderEngine.Styles.UserData
{
    public enum eColorOverride
    {
        Default,
        Custom,
        Color1,
        Color2,
        Color3
    }

    public enum eSceneAssetType
    {
        None,
        Title,
        Video,
        Image
    }

    public enum eAudioTrack
    {
        Default,
        None,
        User
    }
}

/*
 * Names one category and the downloadable styles it contains.
 */
namespace RenderEngine.Styles.Services
{
    public interface IStyleCategory
    {
        string DisplayName { get; }
        IDownloadableStyle[] Styles { get; }
    }
}

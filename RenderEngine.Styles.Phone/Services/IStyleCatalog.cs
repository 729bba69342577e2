/*
 * Lists every downloadable style and the categories that group them.
 */
namespace RenderEngine.Styles.Services
{
    public interface IStyleCatalog
    {
        IDownloadableStyle[] AllStyles { get; }
        IStyleCategory[] Categories { get; }
    }
}

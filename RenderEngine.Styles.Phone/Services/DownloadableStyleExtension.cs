/*
 * Derives a downloadable style's package name from its id and version.
 */
using RenderEngine.Extensions;
using RenderEngine.Styles.TemplateData.Downloadable;

namespace RenderEngine.Styles.Services
{
    internal static class DownloadableStyleExtension
    {
        public static string GetDownloadPackageName(this DownloadableStyle style)
        {
            // Id 42, version 3 gives "00000042.003".
            return string.Format("{0:D08}.{1:D03}", style.StyleId, style.StyleVersion);
        }
    }
}

/*
 * Forwards localized-string lookups to LocalizedString.GetLocalizedString; DecorationSetOption
 * calls it with its one-based position as the fallback, so index 2 passes "3".
 */
using RenderEngine.Styles.TemplateData;
using System.Collections.Generic;
using Windows.ApplicationModel;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

namespace RenderEngine.Styles.Services
{
    internal class Helper
    {
        public static string GetLocalizedString(List<LocalizedString> strings, string languageCode, string defaultString)
        {
            // All three arguments pass through unchanged, so any language matching or fallback
            // choice happens inside LocalizedString.
            return LocalizedString.GetLocalizedString(strings, languageCode, defaultString);
        }
    }
}

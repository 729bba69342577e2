using System.Globalization;

namespace RenderEngine.Styles.Services
{
    /// <summary>
    /// Provides the language used to pick localized strings and fonts out of styles and filters.
    /// </summary>
    public static class LocalizationService
    {
        /// <summary>
        /// The current UI language, e.g. "en-US".
        /// </summary>
        public static string LanguageCode
        {
            // Read on every call, so a change of CurrentUICulture takes effect at once.
            get { return CultureInfo.CurrentUICulture.Name; }
        }
    }
}

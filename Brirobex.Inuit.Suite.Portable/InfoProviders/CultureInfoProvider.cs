/*
 * Returns the current formatting culture and UI culture as culture names such as "en-US", read
 * fresh on every call.
 */
using System.Globalization;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal class CultureInfoProvider
    {
        public static string CurrentCulture()
        {
            return CultureInfo.CurrentCulture.ToString();
        }
        public static string CurrentUiCulture()
        {
            return CultureInfo.CurrentUICulture.ToString();
        }
    }
}

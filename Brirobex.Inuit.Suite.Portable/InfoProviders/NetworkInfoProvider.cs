/*
 * Describes the current internet connection profile as a NetworkInfo, or returns null when there
 * is no such profile.
 */
using System;

using Brirobex.Inuit.Suite.Portable.Contracts.Tumivut;

using Windows.Networking.Connectivity;

namespace Brirobex.Inuit.Suite.Portable.InfoProviders
{
    internal class NetworkInfoProvider
    {
        internal static Func<ConnectionProfile> InternetConnectionFunc = () => NetworkInformation.GetInternetConnectionProfile();

        public static NetworkInfo NetworkInfo()
        {
            var connectionProfile = InternetConnectionFunc();

            if (connectionProfile == null)
            {
                return null;
            }

            var result = new NetworkInfo();

            // Mobile links get roaming and signal bars, and Wi-Fi links get only the wireless
            // flag; any other link, such as a wired one, returns an object whose fields are all
            // null. Operator is not set in any branch.
            if (connectionProfile.IsWwanConnectionProfile)
            {
                result.Mobile = true;
                var connectionCost = connectionProfile.GetConnectionCost();
                result.Roaming = connectionCost.Roaming;
                result.MobileSignal = connectionProfile.GetSignalBars();
            }
            else if (connectionProfile.IsWlanConnectionProfile)
            {
                result.Wireless = true;
            }

            return result;
        }
    }
}

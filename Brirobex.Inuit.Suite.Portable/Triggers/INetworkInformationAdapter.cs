using Windows.Networking.Connectivity;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    /// <summary>
    ///     Provides access to network information.
    /// </summary>
    public interface INetworkInformationAdapter
    {
        /// <summary>
        ///     Gets the current internet connection profile.
        /// </summary>
        /// <returns>ConnectionProfile.</returns>
        ConnectionProfile GetInternetConnectionProfile();
        /// <summary>
        /// Fires when the network state changes.
        /// </summary>
        event NetworkStatusChangedEventHandler NetworkStatusChanged;
    }
}

/*
 * Upload trigger that fires when the network status changes and internet access is available. It
 * caches the connectivity state, reading it on the first request and refreshing it on every status
 * change once started.
 */
using Windows.Networking.Connectivity;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    internal class InternetAvailableTrigger : UploadTrigger
    {
        private readonly object _initLock = new object();

        /// <summary>
        /// Static and writable, so all instances share one adapter and the adapter can be replaced.
        /// </summary>
        internal static INetworkInformationAdapter NetworkInformation = new NetworkInformationAdapter();

        private bool? _internetAvailable;

        /// <summary>
        /// The first read queries the adapter, and later reads return the cached value until a
        /// status change refreshes it.
        /// </summary>
        public virtual bool InternetAvailable
        {
            get
            {
                lock (_initLock)
                {
                    if (_internetAvailable.HasValue)
                    {
                        return _internetAvailable.Value;
                    }

                    _internetAvailable = InternetAvailableInternal();

                    return _internetAvailable.Value;
                }
            }
        }

        protected override void StartBaseTrigger()
        {
            NetworkInformation.NetworkStatusChanged += InternalOnNetworkStatusChanged;
        }

        /// <summary>
        /// Fires only when the refreshed state shows internet access. Losing the connection just
        /// updates the cache.
        /// </summary>
        private void InternalOnNetworkStatusChanged(object sender)
        {
            _internetAvailable = InternetAvailableInternal();
            if (!_internetAvailable.GetValueOrDefault() || !_internetAvailable.HasValue)
            {
                return;
            }
            OnTriggered();
        }

        /// <summary>
        /// True only when a profile exists and reports full InternetAccess. No profile, or local or
        /// constrained access, gives false.
        /// </summary>
        private bool InternetAvailableInternal()
        {
            var connectionProfile = NetworkInformation.GetInternetConnectionProfile();
            if (connectionProfile == null)
            {
                return false;
            }
            var level = connectionProfile.GetNetworkConnectivityLevel();
            if (level != NetworkConnectivityLevel.InternetAccess)
            {
                return false;
            }
            return true;
        }
    }
}

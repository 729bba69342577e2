/*
 * Wraps the platform's static network information behind an instance interface. It keeps one
 * subscription to the platform status event, added when the first handler arrives and removed when
 * the last one leaves. It relays each notification to all handlers.
 */
using Windows.Networking.Connectivity;

namespace Brirobex.Inuit.Suite.Portable.Triggers
{
    public class NetworkInformationAdapter : INetworkInformationAdapter
    {
        private readonly object _lockEvent = new object();

        public ConnectionProfile GetInternetConnectionProfile()
        {
            return NetworkInformation.GetInternetConnectionProfile();
        }

        private event NetworkStatusChangedEventHandler NetworkStatusEvent;

        protected virtual void OnNetworkStatusEvent(object sender)
        {
            // Copying the delegate first stops a removal on another thread from nulling it between
            // the check and the call.
            var handler = NetworkStatusEvent;
            if (handler != null)
            {
                handler(sender);
            }
        }

        public event NetworkStatusChangedEventHandler NetworkStatusChanged
        {
            add
            {
                lock (_lockEvent)
                {
                    // Checked under the lock so two concurrent adds cannot both subscribe to the
                    // platform event.
                    if (NetworkStatusEvent == null || NetworkStatusEvent.GetInvocationList().Length <= 0)
                    {
                        NetworkInformation.NetworkStatusChanged += OnNetworkStatusEvent;
                    }
                    NetworkStatusEvent += value;
                }
            }
            remove
            {
                lock (_lockEvent)
                {
                    NetworkStatusEvent -= value;

                    if (NetworkStatusEvent == null || NetworkStatusEvent.GetInvocationList().Length <= 0)
                    {
                        NetworkInformation.NetworkStatusChanged -= OnNetworkStatusEvent;
                    }
                }
            }
        }
    }
}

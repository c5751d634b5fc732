// Stand-in for XLabs' platform INetwork implementation: a network status held as a plain value.
namespace XLabs.Platform.Services
{
    using System;

    /// <summary>
    /// A network whose status is set from outside; reachable over Wi-Fi until told otherwise.
    /// </summary>
    public class Network : INetwork
    {
        private NetworkStatus status = NetworkStatus.ReachableViaWiFiNetwork;

        public event Action<NetworkStatus> ReachabilityChanged;

        /// <summary>
        /// Gets or sets the status; a change is announced through <see cref="ReachabilityChanged"/>.
        /// </summary>
        public NetworkStatus Status
        {
            get
            {
                return this.status;
            }

            set
            {
                if (this.status == value)
                {
                    return;
                }

                this.status = value;
                this.ReachabilityChanged?.Invoke(value);
            }
        }

        public NetworkStatus InternetConnectionStatus()
        {
            return this.status;
        }
    }
}

// Stand-in for XLabs.Platform.Services.INetwork: the device's internet connection.
namespace XLabs.Platform.Services
{
    using System;

    /// <summary>
    /// The device's internet connection.
    /// </summary>
    public interface INetwork
    {
        event Action<NetworkStatus> ReachabilityChanged;

        NetworkStatus InternetConnectionStatus();
    }
}

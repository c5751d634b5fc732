// Stand-in for XLabs.Platform.Services.NetworkStatus: how the internet is reached.
namespace XLabs.Platform.Services
{
    /// <summary>
    /// How the internet is reached.
    /// </summary>
    public enum NetworkStatus
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaWiFiNetwork,
        ReachableViaUnknownNetwork
    }
}

// Stand-in for XLabs.Platform.Services.Geolocation.IGeolocator: nothing in the app asks it for a position.
namespace XLabs.Platform.Services.Geolocation
{
    /// <summary>
    /// The device's position finder.
    /// </summary>
    public interface IGeolocator
    {
    }
}

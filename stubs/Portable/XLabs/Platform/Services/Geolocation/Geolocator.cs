// Stand-in for XLabs.Platform.Services.Geolocation.Geolocator (XLabs.Platform.Droid).
namespace XLabs.Platform.Services.Geolocation
{
    /// <summary>
    /// The Android position finder.
    /// </summary>
    public class Geolocator : IGeolocator
    {
    }
}

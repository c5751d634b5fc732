// Stand-in for XLabs.Platform.Device.IDevice: facts about the device.
namespace XLabs.Platform.Device
{
    using XLabs.Platform.Services;

    /// <summary>
    /// Facts about the device the app runs on.
    /// </summary>
    public interface IDevice
    {
        IDisplay Display { get; }

        INetwork Network { get; }

        string FirmwareVersion { get; }

        string HardwareVersion { get; }

        string Id { get; }

        string Manufacturer { get; }

        string Name { get; }
    }
}

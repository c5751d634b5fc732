// Stand-in for XLabs.Platform.Device.AndroidDevice (XLabs.Platform.Droid): the device as plain values.
namespace XLabs.Platform.Device
{
    using System;
    using System.Runtime.InteropServices;
    using XLabs.Platform.Services;

    /// <summary>
    /// The device the app runs on: this machine, a phone-sized screen and a network whose status can be set.
    /// </summary>
    public class AndroidDevice : IDevice
    {
        private static AndroidDevice currentDevice;

        public AndroidDevice()
        {
            this.Display = new Display(720, 1280);
            this.Network = new Network();
            this.FirmwareVersion = Environment.OSVersion.VersionString;
            this.HardwareVersion = RuntimeInformation.OSArchitecture.ToString();
            this.Id = Guid.NewGuid().ToString();
            this.Manufacturer = "Generic";
            this.Name = Environment.MachineName;
        }

        public static AndroidDevice CurrentDevice
        {
            get { return currentDevice ?? (currentDevice = new AndroidDevice()); }
        }

        public IDisplay Display { get; set; }

        public INetwork Network { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string Id { get; set; }

        public string Manufacturer { get; set; }

        public string Name { get; set; }
    }
}

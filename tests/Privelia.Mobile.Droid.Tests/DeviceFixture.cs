namespace Privelia.Mobile.Droid.Tests
{
    using System;
    using System.IO;
    using Android.App;
    using Privelia.Mobile.Droid.Services;
    using Privelia.Mobile.Services.Contracts;
    using XLabs.Ioc;

    /// <summary>
    /// The device the tests run on: the app's (Personal) folder is in a temporary home folder, an activity is the Forms context and
    /// the file service is registered, as MainActivity registers it.
    /// </summary>
    public sealed class DeviceFixture : IDisposable
    {
        private readonly string home;

        public DeviceFixture()
        {
            // A new folder per fixture keeps runs from sharing files. Dispose deletes it with
            // everything in it.
            this.home = Path.Combine(Path.GetTempPath(), "privelia-droid-tests-" + Guid.NewGuid().ToString("N"));
            this.AppFolder = Path.Combine(this.home, "Documents");
            Directory.CreateDirectory(this.AppFolder);
            // HOME is pointed at the temporary folder so that the Personal folder resolves to its
            // Documents folder, which AppFolder names.
            Environment.SetEnvironmentVariable("HOME", this.home);

            this.Activity = new Activity();
            // Forms.Context is set here, before any native view or renderer in the tests uses it.
            global::Xamarin.Forms.Forms.Init(this.Activity, null);
            var container = new SimpleContainer();
            container.Register<ILocalFileService>(new LocalFileService());
            Resolver.SetResolver(container);
        }

        public string AppFolder { get; private set; }

        public Activity Activity { get; private set; }

        public void Dispose()
        {
            Directory.Delete(this.home, true);
        }
    }
}

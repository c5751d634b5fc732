/*
 * Gives each instance a new folder under the temporary path and a SQLite file in it, and
 * implements IEnvironmentService so a UnitOfWork can be built on it as the app builds one on a
 * device. Only the connection factory is implemented; every other member throws
 * NotSupportedException. The constructor blocks until the database is initialized, and Dispose
 * closes the connection before deleting the folder.
 */
namespace Privelia.Mobile.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using Privelia.Mobile.Data;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Mobile.Services.Messages;
    using SQLite.Net;
    using SQLite.Net.Platform.XamarinAndroid;
    using Xamarin.Forms;
    using XLabs.Platform.Services.Geolocation;

    /// <summary>
    /// The app's database in a file of its own in a temporary folder, reached the way the app reaches it.
    /// </summary>
    public sealed class LocalDatabase : IEnvironmentService, IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each instance a distinct folder, so two databases never share a
        /// file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "privelia-tests-" + Guid.NewGuid().ToString("N"));

        public LocalDatabase()
        {
            Directory.CreateDirectory(this.folder);
            this.UnitOfWork = new UnitOfWork(this);
            // Waiting here means the database is ready once the constructor returns.
            this.UnitOfWork.Initialize().Wait();
        }

        public UnitOfWork UnitOfWork { get; private set; }

        public Func<SQLiteConnectionWithLock> GetConnectionWithLock()
        {
            var platform = new SQLitePlatformAndroid();
            // Each call of the returned function opens a new connection to the same file; true is
            // SQLite.Net's storeDateTimeAsTicks setting.
            return () => new SQLiteConnectionWithLock(platform, new SQLiteConnectionString(Path.Combine(this.folder, "privelia.db3"), true));
        }

        public Task<GenerateProfileVideoResponse> GenerateProfileVideo(IEnumerable<VideoScene> videoScenes, Action<double> progressCallback)
        {
            throw new NotSupportedException();
        }

        public IGeolocator GetGeolocator()
        {
            throw new NotSupportedException();
        }

        public Size ScreenDimensions()
        {
            throw new NotSupportedException();
        }

        public double ScreenDensity()
        {
            throw new NotSupportedException();
        }

        public string VersionString()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // The connection is closed first, since an open database file can keep the folder from
            // being deleted.
            this.UnitOfWork.CurrentConnection.CloseAsync().Wait();
            Directory.Delete(this.folder, true);
        }
    }
}

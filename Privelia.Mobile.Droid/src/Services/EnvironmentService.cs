/*
 * Provides Android-specific platform facts and factories to shared code: a SQLite connection
 * factory, a geolocator, screen size and density, the app version name, and a profile video
 * response. The connection factory and the video composition both use the injected local file
 * service. The database path comes from the database file name joined to the personal folder.
 * Screen values are read from the application context's display metrics. The version is read from
 * the Forms context's package info.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Privelia.Mobile.Services;
using Privelia.Mobile.Services.Messages;
using Privelia.Mobile.Model;
using Privelia.Mobile.Services.Contracts;
using SQLite.Net;
using Xamarin.Forms;
using XLabs.Platform.Services.Geolocation;
using SQLite.Net.Interop;
using SQLite.Net.Platform.XamarinAndroid;

namespace Privelia.Mobile.Droid.Services
{
    public class EnvironmentService : IEnvironmentService
    {
        private readonly ILocalFileService localFileService;

        public EnvironmentService(ILocalFileService localFileService)
        {
            this.localFileService = localFileService;
        }

        /// <summary>
        /// One platform object is created for each call and captured by the returned delegate. Each
        /// call of the delegate opens a new locked connection on the database file in the personal
        /// folder.
        /// </summary>
        public Func<SQLiteConnectionWithLock> GetConnectionWithLock()
        {
            var plat = new SQLitePlatformAndroid();

            return () => new SQLiteConnectionWithLock(plat, new SQLiteConnectionString(GetLocalInternalFileName(localFileService.SqliteFilename), true));
        }

        /// <summary>
        /// Runs synchronously and returns an already-completed task that holds a new default
        /// response.
        /// </summary>
        public Task<GenerateProfileVideoResponse> GenerateProfileVideo(IEnumerable<VideoScene> videoScenes, Action<double> progressCallback)
        {
            var compBuilder = new CompositionBuilder(videoScenes, localFileService);

            compBuilder.BuildTransitionComposition();
            return Task.FromResult(new GenerateProfileVideoResponse());
        }

        public IGeolocator GetGeolocator()
        {
            return new XLabs.Platform.Services.Geolocation.Geolocator();
        }

        /// <summary>
        /// Pixels are divided by density to give density-independent units. For example, 1080x1920
        /// pixels at density 3.0 gives 360x640. The division is done in float before the cast to
        /// double.
        /// </summary>
        public Size ScreenDimensions()
        {
            var info = global::Android.App.Application.Context.Resources.DisplayMetrics;
            return new Size((double)(info.WidthPixels / info.Density), (double)(info.HeightPixels / info.Density));
        }

        public double ScreenDensity()
        {
            var info = global::Android.App.Application.Context.Resources.DisplayMetrics;
            return info.Density;
        }

        public string VersionString()
        {
            // Passing flags 0 asks for the basic package info, which is enough to read
            // VersionName.
            return global::Xamarin.Forms.Forms.Context.PackageManager.GetPackageInfo(global::Xamarin.Forms.Forms.Context.PackageName, 0).VersionName;
        }

        /// <summary>
        /// Joins the name to the Personal special folder, which on Android is the app's internal
        /// files directory.
        /// </summary>
        private string GetLocalInternalFileName(string filename)
        {
            var filesPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var databasePath = System.IO.Path.Combine(filesPath, filename);

            return databasePath;
        }
    }
}

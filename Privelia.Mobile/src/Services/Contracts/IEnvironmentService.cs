/*
 * Environment hooks: a SQLite connection, profile video generation from scenes with progress,
 * geolocation, screen size and density, and a version string.
 */
using Privelia.Service.Domain;
using Privelia.Mobile.Services.Messages;
using SQLite.Net;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Privelia.Mobile.Model;
using XLabs.Platform.Services.Geolocation;
using Xamarin.Forms;

namespace Privelia.Mobile.Services.Contracts
{
	public interface IEnvironmentService
	{
		/// <summary>
		/// Returns a factory rather than a connection, so the caller decides when to invoke it.
		/// </summary>
		Func<SQLiteConnectionWithLock> GetConnectionWithLock ();

		Task<GenerateProfileVideoResponse> GenerateProfileVideo (IEnumerable<VideoScene> videoScenes, Action<double> progressCallback);

		IGeolocator GetGeolocator ();
		Size ScreenDimensions ();
		double ScreenDensity ();
		string VersionString();
	}
}

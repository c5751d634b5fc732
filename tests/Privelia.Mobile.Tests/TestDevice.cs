/*
 * Stands in for the mobile platform in tests: one object serves as the account cache, the HTTP
 * progress handler and the local file service. The constructor hands itself to the ConnectorClient
 * as the handler for every connection. It also installs a process-wide XLabs resolver holding the
 * device and a log repository over the given database. Account details live in a single field, and
 * network loss is simulated by changing the device's network status. Several send and file members
 * throw NotSupportedException instead of doing work.
 */
namespace Privelia.Mobile.Tests
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Privelia.Mobile.Connectors;
    using Privelia.Mobile.Connectors.Configuration;
    using Privelia.Mobile.Model;
    using Privelia.Mobile.Repository.Contracts;
    using Privelia.Mobile.Services.Contracts;
    using XLabs.Ioc;
    using XLabs.Platform.Device;
    using XLabs.Platform.Services;

    /// <summary>
    /// The platform part the tests put under the app: a device whose network can go down, an account store in memory,
    /// a plain HTTP handler and the files of the machine.
    /// </summary>
    public sealed class TestDevice : ILocalAccountCacheService, IHttpProgressMessageHandler, ILocalFileService
    {
        /// <summary>
        /// Holds at most one account. Saving replaces it and either delete method clears it, so it
        /// is null until the first save.
        /// </summary>
        private AccountDetails accountDetails;

        public TestDevice(LocalDatabase database)
        {
            // The factory ignores its connection argument and returns this instance, so the
            // client's HTTP handling goes through this object.
            this.ConnectorClient = new ConnectorClient(new TestConfiguration(), connection => this);
            var container = new SimpleContainer();
            container.Register<IDevice>(this.Device);
            container.Register<ILogRepository>(new Repository.LogRepository(database.UnitOfWork));
            // Replaces the global resolver, so a second TestDevice overwrites the registrations
            // made by the first.
            Resolver.SetResolver(container.GetResolver());
        }

        public event Action<bool> BusyUpdate;

        public AndroidDevice Device { get; } = new AndroidDevice();

        public ConnectorClient ConnectorClient { get; private set; }

        /// <summary>
        /// A real HttpClientHandler, so requests sent through it go out over the machine's network.
        /// </summary>
        public HttpMessageHandler MessageHandler { get; } = new HttpClientHandler();

        public string SqliteFilename
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Assumes Device.Network is the concrete Network type; the cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        public void GoOffline()
        {
            ((Network)this.Device.Network).Status = NetworkStatus.NotReachable;
        }

        public void SaveAccountDetails(AccountDetails details)
        {
            this.accountDetails = details;
        }

        /// <summary>
        /// The userId is not checked, so whichever account is stored is removed.
        /// </summary>
        public void DeleteAccount(string userId)
        {
            this.accountDetails = null;
        }

        public AccountDetails GetCurrentAccountDetails()
        {
            return this.accountDetails;
        }

        public void DeleteAll()
        {
            this.accountDetails = null;
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing, so no registered progress callback is ever invoked by this object.
        /// </summary>
        public void RegisterForNextRequestProgress(ProgressDelegate callback)
        {
        }

        public Stream GetFileStream(string filePath)
        {
            // Opens the path as given on the machine's file system; a missing file throws
            // FileNotFoundException.
            return File.OpenRead(filePath);
        }

        public string GetLocalFileName(string filename)
        {
            throw new NotSupportedException();
        }

        public bool LocalFileExists(string path)
        {
            throw new NotSupportedException();
        }

        public string GetDiagnosticsFileName()
        {
            throw new NotSupportedException();
        }

        public bool SafeDeleteFile(string filepath)
        {
            throw new NotSupportedException();
        }

        public long GetFileLength(string videoPath)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }
}

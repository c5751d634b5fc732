// Stand-in for Privelia's back-end service: starts it on PRIVELIA_SERVICE_URL (or in process on a given URL).
namespace PriveliaService
{
    using System;
    using System.IO;
    using System.Linq;

    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;

    using PriveliaService.SignalR;

    /// <summary>
    /// The start of the service.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The URL the service listens on when PRIVELIA_SERVICE_URL is not set.
        /// </summary>
        public const string DefaultUrl = "http://127.0.0.1:5080/";

        public static void Main(string[] args)
        {
            string url = Environment.GetEnvironmentVariable("PRIVELIA_SERVICE_URL");
            using (ServiceHost host = Start(string.IsNullOrWhiteSpace(url) ? DefaultUrl : url))
            {
                Console.WriteLine("Privelia service stand-in listening on {0} (Ctrl+C stops it)", host.Url);
                host.WaitForShutdown();
            }
        }

        /// <summary>
        /// Starts the service on the given URL (port 0 takes a free port) with empty state.
        /// </summary>
        /// <param name="url">The base URL, for example http://127.0.0.1:0/.</param>
        /// <param name="output">Where the service prints its lines (confirmation links, new passwords); the console by default.</param>
        /// <returns>The running service; disposing it stops it.</returns>
        public static ServiceHost Start(string url, TextWriter output = null)
        {
            var uri = new Uri(url.EndsWith("/") ? url : url + "/");
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(uri.GetLeftPart(UriPartial.Authority));

            WebApplication app = builder.Build();
            if (uri.AbsolutePath != "/")
            {
                app.UsePathBase(uri.AbsolutePath.TrimEnd('/'));
            }

            app.UseRouting();

            var state = new ServiceState(output ?? Console.Out);
            new ServiceApi(state).Map(app);
            new PersistentConnection(new ChatHub(state)).Map(app);

            app.StartAsync().GetAwaiter().GetResult();
            state.BaseUrl = app.Urls.First().TrimEnd('/') + uri.AbsolutePath;
            return new ServiceHost(app, state);
        }
    }

    /// <summary>
    /// A running service.
    /// </summary>
    public sealed class ServiceHost : IDisposable
    {
        private readonly WebApplication app;

        internal ServiceHost(WebApplication app, ServiceState state)
        {
            this.app = app;
            this.State = state;
        }

        /// <summary>
        /// Gets the base URL the service listens on, ending with a slash.
        /// </summary>
        public string Url => this.State.BaseUrl;

        /// <summary>
        /// Gets the state of the service in process (lock it while reading or changing it).
        /// </summary>
        public ServiceState State { get; }

        /// <summary>
        /// Waits until the process is asked to stop (Ctrl+C).
        /// </summary>
        public void WaitForShutdown()
        {
            this.app.WaitForShutdown();
        }

        public void Dispose()
        {
            this.app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)this.app).Dispose();
        }
    }
}

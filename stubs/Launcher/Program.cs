// Stand-in for the phone that starts the app: its own app data folder, the service stand-in when none answers, then the launcher activity as Android starts it.
namespace Launcher
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Reflection;
    using System.Threading.Tasks;

    using Android.App;
    using PriveliaService;
    using Xamarin.Forms;

    /// <summary>
    /// The start of the launcher.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the app and runs the text screen on standard input and output until the input ends or says quit.
        /// </summary>
        /// <param name="args">Optionally the app's data folder (else PRIVELIA_APP_HOME, else ~/.privelia-app).</param>
        public static void Main(string[] args)
        {
            string home = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PRIVELIA_APP_HOME");
            if (string.IsNullOrWhiteSpace(home))
            {
                home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".privelia-app");
            }

            // The app keeps its files in the personal folder, which .NET finds in XDG_DOCUMENTS_DIR here.
            home = Path.GetFullPath(home);
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);
            Console.WriteLine("App data in {0}", home);

            string url = Environment.GetEnvironmentVariable("PRIVELIA_SERVICE_URL");
            url = string.IsNullOrWhiteSpace(url) ? PriveliaService.Program.DefaultUrl : url;
            using (ServiceHost service = Answers(url) ? null : PriveliaService.Program.Start(url, Console.Out))
            {
                Console.WriteLine(service == null ? "Using the service at {0}" : "Service stand-in started on {0}", service?.Url ?? url);
                UiThread.UnhandledException += e => Console.WriteLine("Unhandled exception: " + e);
                var activity = UiThread.Invoke(StartActivity);
                new Screen(activity, Console.Out).Run(Console.In);
            }
        }

        /// <summary>
        /// Creates the app's launcher activity and takes it through create, start and resume.
        /// </summary>
        private static Activity StartActivity()
        {
            var app = Assembly.Load(new AssemblyName("Privelia.Mobile.Droid"));
            var type = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(type);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            return activity;
        }

        private static bool Answers(string url)
        {
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) })
            {
                try
                {
                    client.GetAsync(url).GetAwaiter().GetResult();
                    return true;
                }
                catch (HttpRequestException)
                {
                    return false;
                }
                catch (TaskCanceledException)
                {
                    return false;
                }
            }
        }
    }
}

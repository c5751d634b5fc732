namespace Privelia.App.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Privelia.Mobile.Connectors.Contracts;
    using Privelia.Mobile.Droid;
    using Privelia.Mobile.Forms.Factories;
    using PriveliaService;
    using Xamarin.Forms;
    using XLabs.Ioc;

    /// <summary>
    /// The app started as the launcher starts it (MainActivity on the UI thread, in its own home folder) against the service
    /// stand-in started in the test process; and the other users of the service, who use its routes directly.
    /// </summary>
    public sealed partial class AppSession : IDisposable
    {
        /// <summary>
        /// With the 50 ms poll in WaitFor, this allows about 400 probes.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

        private readonly HttpClient http = new HttpClient();

        public AppSession()
        {
            // Alert.Current is process-wide. An alert left by an earlier test would otherwise be
            // taken by Answer in this one.
            CloseAlerts();
            // Port 0 lets the system pick a free port; Service.Url holds the one taken. Service
            // prints go to ServiceOutput, which Confirm and tests read.
            this.Service = Program.Start("http://127.0.0.1:0/", this.ServiceOutput);
            // A fresh home per session keeps files from earlier sessions out of this app.
            this.Home = Path.Combine(Path.GetTempPath(), "privelia-app-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(this.Home, "Documents"));
            // These variables are process-wide, so only one session may run at a time. They are
            // set before Start creates the activity.
            Environment.SetEnvironmentVariable("HOME", this.Home);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.Combine(this.Home, "Documents"));
            Environment.SetEnvironmentVariable("PRIVELIA_SERVICE_URL", this.Service.Url);
        }

        public ServiceHost Service { get; private set; }

        public StringWriter ServiceOutput { get; } = new StringWriter();

        public string Home { get; private set; }

        public MainActivity Activity { get; private set; }

        public Page ShownPage => UiThread.Invoke(() => Application.Current.ShownPage);

        /// <summary>
        /// Starts the app as Android does: creates the main activity and runs OnCreate, OnStart and OnResume (after the
        /// app started before ends, as its process does).
        /// </summary>
        public void Start()
        {
            // An earlier activity is ended first, as a new process would replace it.
            if (this.Activity != null)
            {
                this.End();
            }

            this.Activity = UiThread.Invoke(() =>
            {
                var activity = new MainActivity();
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
                return activity;
            });
        }

        /// <summary>
        /// Leaves the app and comes back to it as Android does: pauses and stops the activity, then restarts, starts and resumes it.
        /// </summary>
        public void LeaveAndReturn()
        {
            UiThread.Invoke(() =>
            {
                // Pause, stop, restart, start, resume is Android's order for leaving and returning
                // to an activity.
                this.Activity.PerformPause();
                this.Activity.PerformStop();
                this.Activity.PerformRestart();
                this.Activity.PerformStart();
                this.Activity.PerformResume();
            });
        }

        /// <summary>
        /// Waits until the shown page is of the given type.
        /// </summary>
        public TPage WaitForPage<TPage>() where TPage : Page
        {
            return this.WaitFor(() => Application.Current.ShownPage as TPage);
        }

        /// <summary>
        /// Waits until the probe, run on the UI thread, gives a value (not null, not false).
        /// </summary>
        public T WaitFor<T>(Func<T> probe)
        {
            // The deadline is checked after each probe, so the probe always runs at least once.
            var end = DateTime.UtcNow + Timeout;
            while (true)
            {
                var value = UiThread.Invoke(probe);
                // Success is any value other than default(T): not null, not false and not 0. For
                // int? only null means not yet.
                if (!Equals(value, default(T)))
                {
                    return value;
                }

                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException("Still waiting; shown page: " + this.ShownPage?.GetType().Name);
                }

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Finds a named element of the shown page.
        /// </summary>
        public T Find<T>(string name) where T : Element
        {
            return this.WaitFor(() => Application.Current.ShownPage?.FindByName(name) as T);
        }

        public void Type(string name, string text)
        {
            var entry = this.Find<View>(name);
            UiThread.Invoke(() => entry.GetType().GetProperty("Text").SetValue(entry, text));
        }

        /// <summary>
        /// Taps a named button, or a named view through its tap gestures.
        /// </summary>
        public void Tap(string name)
        {
            // Find waits, so the named view must appear within the timeout.
            var view = this.Find<View>(name);
            UiThread.Invoke(() =>
            {
                // A button only gets Clicked; its tap gestures are not fired.
                if (view is Button button)
                {
                    button.SendClicked();
                    return;
                }

                // ToList copies the recognizers so a handler may change them mid-loop. A view with
                // none is left untouched.
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                {
                    tap.SendTapped(view);
                }
            });
        }

        /// <summary>
        /// Waits for an alert and answers it with one of its buttons; gives the alert's message.
        /// </summary>
        public string Answer(string button)
        {
            var alert = this.WaitFor(() => Alert.Current);
            // Throws with the alert's buttons listed when the asked one is not among them.
            Assert(alert.Answer(button), "no button " + button + " in: " + string.Join(", ", alert.Buttons));
            return alert.Message;
        }

        /// <summary>
        /// Confirms an account through the link that the service printed.
        /// </summary>
        public async Task Confirm(string email)
        {
            // The last printed link wins when an address was confirmed more than once. Last throws
            // when none was printed.
            var link = Regex.Matches(this.ServiceOutput.ToString(), "Confirm " + Regex.Escape(email) + ": (\\S+)").Last().Groups[1].Value;
            (await this.http.GetAsync(link)).EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Calls a route of the service as another user's app does; gives the answer.
        /// </summary>
        public async Task<JObject> Call(string route, object body = null, string token = null, byte[] content = null)
        {
            // Every route is a POST. Raw content takes precedence over the body, and a null body
            // is sent as JSON null.
            var request = new HttpRequestMessage(HttpMethod.Post, this.Service.Url + "api/" + route)
            {
                Content = content != null ? new ByteArrayContent(content) : new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            if (token != null)
            {
                request.Headers.Add("X-ZUMO-AUTH", token);
            }

            var response = await this.http.SendAsync(request);
            // A non-success status throws before parsing; the answer must be a JSON object.
            response.EnsureSuccessStatusCode();
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Calls a route of the service as another user's app does until its answer meets the condition (about ten seconds).
        /// </summary>
        public async Task WaitForAnswer(string route, string token, Func<JObject, bool> condition)
        {
            // At most 101 calls with 100 ms between them, about ten seconds plus the calls' own
            // time.
            for (var tries = 0; !condition(await this.Call(route, new { }, token)); tries++)
            {
                Assert(tries < 100, "the service's answer to " + route + " never matched");
                await Task.Delay(100);
            }
        }

        public void Dispose()
        {
            // The app is ended first so its hubs disconnect while the service still runs. Alerts
            // its work opens meanwhile are closed after.
            this.End();
            CloseAlerts();
            this.Service.Dispose();
            this.http.Dispose();
            // A file still held in the home folder makes deletion fail; that is ignored.
            try
            {
                Directory.Delete(this.Home, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Ends the app: disconnects its chat hub and destroys its activity.
        /// </summary>
        private void End()
        {
            UiThread.Invoke(() =>
            {
                // The hubs are disconnected before the activity is destroyed. A null connector is
                // allowed.
                Resolver.Resolve<IConnectorClient>()?.DisconnectHubs();
                this.Activity?.PerformDestroy();
                ViewFactory.ClearCache();
            });
        }

        /// <summary>
        /// Closes the alerts that an earlier app left open (its work may still open one for a moment).
        /// </summary>
        private static void CloseAlerts()
        {
            // About 300 ms in all. Each round reads Current again, since answering one alert may
            // show another.
            for (var i = 0; i < 10; i++)
            {
                var alert = Alert.Current;
                // Cancel is preferred; without one, the last button is used.
                alert?.Answer(alert.Cancel ?? alert.Buttons.Last());
                Thread.Sleep(30);
            }
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                // Throws an ordinary exception so the helpers need no test framework.
                throw new InvalidOperationException(message);
            }
        }
    }
}

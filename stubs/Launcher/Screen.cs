// Stand-in for the phone's screen, finger and back key: reads commands, works them on the app's UI thread and prints the shown page once the app has settled.
namespace Launcher
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;

    using Xamarin.Forms;
    using XLabs.Forms.Controls;
    using Activity = Android.App.Activity;

    /// <summary>
    /// The text screen of the app.
    /// </summary>
    internal sealed class Screen
    {
        private const string Commands = "Commands: tap <text or name>, type <name> <text>, swipe <name> left|right|down, back, home, answer <button>, wait <seconds>, screen, quit";

        private readonly Activity activity;
        private readonly TextWriter output;
        private int openedUris;

        public Screen(Activity activity, TextWriter output)
        {
            this.activity = activity;
            this.output = output;
        }

        /// <summary>
        /// Prints the screen, then works each command of the input and prints the screen after it, until quit or the input ends.
        /// </summary>
        public void Run(TextReader input)
        {
            this.output.WriteLine(Commands);
            this.Print();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }

                this.output.WriteLine("> " + line);
                var command = line.Split(' ')[0].ToLowerInvariant();
                var rest = line.Substring(command.Length).Trim();
                if (command == "quit")
                {
                    return;
                }

                try
                {
                    string answer = this.Do(command, rest);
                    if (answer != null)
                    {
                        this.output.WriteLine(answer);
                    }
                }
                catch (Exception e)
                {
                    this.output.WriteLine("Unhandled exception: " + e);
                }

                if (this.activity.IsFinishing)
                {
                    this.output.WriteLine("The app closed.");
                    return;
                }

                this.Print();
            }
        }

        /// <summary>
        /// Works one command; returns what to tell about it, or null.
        /// </summary>
        private string Do(string command, string rest)
        {
            var words = rest.Split(new[] { ' ' }, 2);
            if ((command == "tap" || command == "type" || command == "swipe") && Alert.Current != null)
            {
                return "An alert is open: answer it, or go back.";
            }

            switch (command)
            {
                case "tap":
                    return this.OnElement(rest, shown => (shown.Callback != null ? Finger.TapLink((HybridWebView)shown.Element, shown.Callback) : Finger.Tap(shown.Element)) ? null : "Nothing reacts to a tap on " + rest + ".");
                case "swipe":
                    var direction = rest.EndsWith(" left", StringComparison.OrdinalIgnoreCase) ? -1 : rest.EndsWith(" right", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
                    if (rest.EndsWith(" down", StringComparison.OrdinalIgnoreCase))
                    {
                        return this.OnElement(rest.Substring(0, rest.LastIndexOf(' ')), shown => Finger.Pull(shown.Element) ? null : "Nothing refreshes on a pull of " + rest + ".");
                    }

                    if (direction == 0)
                    {
                        return "Say swipe <name> left|right|down.";
                    }

                    return this.OnElement(rest.Substring(0, rest.LastIndexOf(' ')), shown => Finger.Swipe(shown.Element, direction) ? null : "Nothing reacts to a swipe on " + rest + ".");
                case "type":
                    return this.OnElement(words[0], shown => TypeInto(shown.Element, words.Length > 1 ? words[1] : string.Empty));
                case "back":
                    // An open alert takes the back key: it is answered with its cancel button.
                    var alert = Alert.Current;
                    if (alert != null)
                    {
                        return alert.Cancel != null && alert.Answer(alert.Cancel) ? null : "The alert has no cancel button.";
                    }

                    UiThread.Invoke(this.activity.OnBackPressed);
                    return null;
                case "home":
                    // The user leaves the app and comes back to it: Android pauses and stops the activity, then restarts,
                    // starts and resumes it.
                    UiThread.Invoke(() =>
                    {
                        // Android also saves the instance state when the user leaves with the home
                        // key; this sequence never asks for it.
                        this.activity.PerformPause();
                        this.activity.PerformStop();
                        this.activity.PerformRestart();
                        this.activity.PerformStart();
                        this.activity.PerformResume();
                    });
                    return null;
                case "answer":
                    alert = Alert.Current;
                    return alert == null ? "No alert is open." : alert.Answer(rest) ? null : "The alert has no button " + rest + ".";
                case "wait":
                    double seconds;
                    if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        return "Say wait <seconds>.";
                    }

                    Thread.Sleep(TimeSpan.FromSeconds(seconds));
                    return null;
                case "screen":
                    return null;
                default:
                    return Commands;
            }
        }

        private static string TypeInto(Element element, string text)
        {
            var entry = element as Entry;
            var editor = element as Editor;
            if (entry == null && editor == null)
            {
                return element.GetType().Name + " takes no typing.";
            }

            if (entry != null)
            {
                entry.Text = text;
            }
            else
            {
                editor.Text = text;
            }

            return null;
        }

        /// <summary>
        /// Finds the visible element by its name (x:Name, or type and number), else by its text, and works on it on the UI thread.
        /// </summary>
        private string OnElement(string nameOrText, Func<ShownElement, string> work)
        {
            return UiThread.Invoke(() =>
            {
                var shown = ShownElement.Take(Application.Current.ShownPage);
                var found = shown.FirstOrDefault(e => string.Equals(e.Handle, nameOrText, StringComparison.OrdinalIgnoreCase))
                    ?? shown.FirstOrDefault(e => string.Equals(e.Text, nameOrText, StringComparison.OrdinalIgnoreCase))
                    ?? shown.FirstOrDefault(e => e.Text != null && e.Text.IndexOf(nameOrText, StringComparison.OrdinalIgnoreCase) >= 0);
                return found == null ? "No " + nameOrText + " on the screen." : work(found);
            });
        }

        /// <summary>
        /// Waits until the app settled (the screen stays the same for a moment and nothing shows it is busy; at most 2 s
        /// while only the text changes, 10 s while busy), then prints it with the addresses opened since.
        /// </summary>
        private void Print()
        {
            var started = DateTime.UtcNow;
            var stableSince = started;
            Tuple<string, bool> last = null;
            while (true)
            {
                Thread.Sleep(100);
                var now = DateTime.UtcNow;
                var screen = UiThread.Invoke(this.Render);
                if (last != null && screen.Item1 != last.Item1)
                {
                    stableSince = now;
                }

                last = screen;
                if (((now - stableSince).TotalMilliseconds >= 400 && !screen.Item2) || (now - started).TotalSeconds >= (screen.Item2 ? 10 : 2))
                {
                    break;
                }
            }

            var uris = Device.OpenedUris;
            for (; this.openedUris < uris.Count; this.openedUris++)
            {
                this.output.WriteLine("Opened in the browser: " + uris[this.openedUris]);
            }

            this.output.Write(last.Item1);
        }

        /// <summary>
        /// The text of the screen, and whether the page shows it is busy.
        /// </summary>
        private Tuple<string, bool> Render()
        {
            var page = Application.Current?.ShownPage;
            if (page == null)
            {
                return Tuple.Create("== (no page) ==" + Environment.NewLine, false);
            }

            var shown = ShownElement.Take(page);
            var text = new StringBuilder();
            var path = new List<string>();
            for (var outer = page; outer != null; outer = outer.Parent as Page)
            {
                path.Insert(0, outer.GetType().Name + (string.IsNullOrEmpty(outer.Title) ? string.Empty : " \"" + outer.Title + "\"") + (outer.IsBusy ? " busy" : string.Empty));
            }

            text.AppendLine("== " + string.Join(" > ", path) + " ==");
            foreach (var element in shown.Skip(1))
            {
                text.AppendLine(element.ToString());
            }

            var alert = Alert.Current;
            if (alert != null)
            {
                text.AppendLine((alert.IsActionSheet ? "[Action sheet] " : "[Alert] ") + alert.Title + (alert.Message == null ? string.Empty : ": " + alert.Message));
                text.AppendLine("  buttons: " + string.Join(" | ", alert.Buttons));
            }

            var busy = page.IsBusy || shown.Any(e => (e.Element as ActivityIndicator)?.IsRunning == true);
            return Tuple.Create(text.ToString(), busy && alert == null);
        }
    }
}

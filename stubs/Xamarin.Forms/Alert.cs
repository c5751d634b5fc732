// Stand-in for the alert dialogs and action sheets of Android: an open alert waits until the screen answers it with one of its buttons.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// An alert or action sheet opened by a page; it stays open until it is answered with one of its buttons.
    /// </summary>
    public sealed class Alert
    {
        private static readonly List<Alert> OpenAlerts = new List<Alert>();

        private readonly TaskCompletionSource<string> answer = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

        private Alert()
        {
        }

        /// <summary>
        /// Raised (on the thread that opened it) when an alert opens.
        /// </summary>
        public static event EventHandler Opened;

        /// <summary>
        /// Gets the oldest alert still open, or null.
        /// </summary>
        public static Alert Current
        {
            get
            {
                lock (OpenAlerts)
                {
                    return OpenAlerts.FirstOrDefault();
                }
            }
        }

        public Page Page { get; private set; }

        public string Title { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// Gets the buttons in the order they are shown.
        /// </summary>
        public IReadOnlyList<string> Buttons { get; private set; }

        /// <summary>
        /// Gets the button that the back key gives, or null.
        /// </summary>
        public string Cancel { get; private set; }

        /// <summary>
        /// Gets whether this is an action sheet rather than an alert.
        /// </summary>
        public bool IsActionSheet { get; private set; }

        /// <summary>
        /// Answers the alert with the button of that text (ignoring case); false when the alert has no such button.
        /// </summary>
        public bool Answer(string button)
        {
            var chosen = this.Buttons.FirstOrDefault(b => string.Equals(b, button, StringComparison.OrdinalIgnoreCase));
            if (chosen == null)
            {
                return false;
            }

            lock (OpenAlerts)
            {
                if (!OpenAlerts.Remove(this))
                {
                    return false;
                }
            }

            this.answer.SetResult(chosen);
            return true;
        }

        internal static Task<string> Open(Page page, string title, string message, IEnumerable<string> buttons, string cancel, bool isActionSheet)
        {
            var alert = new Alert
            {
                Page = page,
                Title = title,
                Message = message,
                Buttons = buttons.Where(b => b != null).ToList(),
                Cancel = cancel,
                IsActionSheet = isActionSheet
            };
            lock (OpenAlerts)
            {
                OpenAlerts.Add(alert);
            }

            Opened?.Invoke(alert, EventArgs.Empty);
            return alert.answer.Task;
        }
    }
}

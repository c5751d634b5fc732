namespace Privelia.Mobile.Forms.ViewModels
{
    using System.Threading;
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Service.Domain.Messages;
    using Xamarin.Forms;

    /// <summary>
    /// A view model shown on a page: navigation, the page's title and top-bar buttons, and alerts.
    /// </summary>
    public abstract class NavigationViewModel : ViewModel
    {
        /// <summary>
        /// One source serves the whole lifetime of the view model. Once cancelled it cannot be
        /// reset, so work started later with its token is cancelled at once.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        private string title;
        /// <summary>
        /// This flag is separate from IsBusy. It tracks navigation commands only.
        /// </summary>
        private bool isCommandExecuting;
        private Command leftButtonCommand;
        private Command rightButtonCommand;

        /// <summary>
        /// Gets or sets the navigation of the page that shows the view model.
        /// </summary>
        public ViewModelNavigation Navigation { get; set; }

        /// <summary>
        /// Gets or sets the page that displays the view model's alerts.
        /// </summary>
        public IAlertHandler AlertHandler { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public virtual string Title
        {
            get { return this.title; }
            set { this.SetProperty(ref this.title, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a navigation command is running.
        /// </summary>
        public bool IsCommandExecuting
        {
            get { return this.isCommandExecuting; }
            set { this.SetProperty(ref this.isCommandExecuting, value); }
        }

        /// <summary>
        /// Gets or sets the command of the top bar's left button.
        /// </summary>
        public Command LeftButtonCommand
        {
            get { return this.leftButtonCommand; }
            set { this.SetProperty(ref this.leftButtonCommand, value); }
        }

        /// <summary>
        /// Gets or sets the command of the top bar's right button.
        /// </summary>
        public Command RightButtonCommand
        {
            get { return this.rightButtonCommand; }
            set { this.SetProperty(ref this.rightButtonCommand, value); }
        }

        /// <summary>
        /// Gets the cancellation of the view model's background work.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource
        {
            get { return this.cancellationTokenSource; }
        }

        /// <summary>
        /// Displays an alert with one button.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="cancel">The text of the button.</param>
        /// <returns>The task.</returns>
        public Task DisplayAlert(string title, string message, string cancel)
        {
            // Without an AlertHandler, no alert is shown and an already completed task is
            // returned, so callers can always await.
            return this.AlertHandler != null ? this.AlertHandler.DisplayAlert(title, message, cancel) : Task.FromResult(0);
        }

        /// <summary>
        /// Displays an alert with two buttons.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="accept">The text of the accept button.</param>
        /// <param name="cancel">The text of the cancel button.</param>
        /// <returns>Whether the accept button was chosen.</returns>
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            // Without a handler, the result is false, the same as choosing cancel.
            return this.AlertHandler != null ? this.AlertHandler.DisplayAlert(title, message, accept, cancel) : Task.FromResult(false);
        }

        /// <summary>
        /// Displays the error of a failed service response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>The task.</returns>
        public Task DisplayServiceResponse(ServiceResponse response)
        {
            // A null or successful response shows nothing. Callers can therefore pass any response
            // without checking it first.
            if (response == null || response.Succeeded)
            {
                return Task.FromResult(0);
            }

            // Only the service's error message is shown, under a generic title.
            return this.DisplayAlert(AppResources.OopsTitle, response.ErrorMessage, AppResources.OkButton);
        }
    }
}

namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    using System.Threading.Tasks;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Xamarin.Forms;

    /// <summary>
    /// Base of the feedback pages' view models: a text that is sent to the service.
    /// </summary>
    public abstract class FeedbackViewModelBase : NavigationViewModel
    {
        private readonly IAccountService accountService;

        private string feedback;
        private Command sendCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackViewModelBase"/> class.
        /// </summary>
        /// <param name="accountService">The account service.</param>
        protected FeedbackViewModelBase(IAccountService accountService)
        {
            this.accountService = accountService;
        }

        /// <summary>
        /// Gets the text that explains what to write.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Gets or sets the feedback text.
        /// </summary>
        public string Feedback
        {
            get
            {
                return this.feedback;
            }

            set
            {
                this.SetProperty(ref this.feedback, value);
                // Sending needs non-blank text, so every edit re-evaluates whether the send button
                // is enabled.
                this.SendCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Gets the command that sends the feedback and goes back.
        /// </summary>
        public Command SendCommand
        {
            get
            {
                // Created once and reused, so the ChangeCanExecute calls below reach the same
                // instance the view is bound to.
                return this.sendCommand ?? (this.sendCommand = new Command(
                    async () =>
                    {
                        this.IsBusy = true;
                        // The command stays disabled while the request runs, so a second tap
                        // cannot send the same text twice.
                        this.SendCommand.ChangeCanExecute();
                        var response = await this.SendFeedback(this.Feedback);
                        this.IsBusy = false;
                        this.SendCommand.ChangeCanExecute();

                        // The text is cleared only on success; after a failure it stays for
                        // another try.
                        if (response.Succeeded)
                        {
                            this.Feedback = string.Empty;
                            await this.Navigation.PopAsync();
                        }
                        else
                        {
                            await this.DisplayServiceResponse(response);
                        }
                    },
                    () => !this.IsBusy && !string.IsNullOrWhiteSpace(this.Feedback)));
            }
        }

        /// <summary>
        /// Gets the account service.
        /// </summary>
        protected IAccountService AccountService
        {
            get { return this.accountService; }
        }

        /// <summary>
        /// Sends the feedback to the service.
        /// </summary>
        /// <param name="feedback">The feedback text.</param>
        /// <returns>The service response.</returns>
        protected abstract Task<ServiceResponse> SendFeedback(string feedback);
    }
}

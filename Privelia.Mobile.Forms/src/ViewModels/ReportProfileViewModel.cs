namespace Privelia.Mobile.Forms.ViewModels
{
    using System;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;
    using Xamarin.Forms;

    /// <summary>
    /// View model for the popup that reports a profile with unwanted content.
    /// </summary>
    public class ReportProfileViewModel : NavigationViewModel
    {
        private readonly IProfileService profileService;

        private Guid profileId;
        private string message;
        private bool showPopup;
        private Command sendCommand;
        private Command cancelCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportProfileViewModel"/> class.
        /// </summary>
        /// <param name="profileService">The profile service.</param>
        public ReportProfileViewModel(IProfileService profileService)
        {
            this.profileService = profileService;
        }

        /// <summary>
        /// Gets or sets the view model that shows the popup (and its alerts).
        /// </summary>
        public NavigationViewModel Parent { get; set; }

        /// <summary>
        /// Gets or sets the reported profile.
        /// </summary>
        public Guid ProfileId
        {
            get
            {
                return this.profileId;
            }

            set
            {
                this.SetProperty(ref this.profileId, value);
                // SendCommand can execute only with a non-empty ProfileId, so it is re-evaluated
                // on every change.
                this.SendCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Gets or sets the message of the report.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.SetProperty(ref this.message, value);
                this.SendCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the popup is shown.
        /// </summary>
        public bool ShowPopup
        {
            get { return this.showPopup; }
            set { this.SetProperty(ref this.showPopup, value); }
        }

        /// <summary>
        /// Gets the command that sends the report.
        /// </summary>
        public Command SendCommand
        {
            get
            {
                // Sends only when not busy, when the message has non-whitespace text, and when a
                // profile id other than Guid.Empty is set.
                return this.sendCommand ?? (this.sendCommand = new Command(
                    async () =>
                    {
                        this.IsBusy = true;
                        // Raised after IsBusy is set, so the button is disabled while the request
                        // runs.
                        this.SendCommand.ChangeCanExecute();
                        var response = await this.profileService.ReportUnwantedContent(
                            new ReportUnwantedContentRequest { ProfileId = this.ProfileId, Message = this.Message });
                        this.IsBusy = false;

                        // On success the message is cleared and the popup closes. On failure the
                        // popup stays open with the message kept. The error is shown through
                        // Parent, and not at all when Parent is null.
                        if (response.Succeeded)
                        {
                            this.Message = string.Empty;
                            this.ShowPopup = false;
                        }
                        else if (this.Parent != null)
                        {
                            await this.Parent.DisplayServiceResponse(response);
                        }

                        // Re-enables sending after the request, with success and failure alike.
                        this.SendCommand.ChangeCanExecute();
                    },
                    () => !this.IsBusy && !string.IsNullOrWhiteSpace(this.Message) && this.ProfileId != Guid.Empty));
            }
        }

        /// <summary>
        /// Gets the command that closes the popup without sending.
        /// </summary>
        public Command CancelCommand
        {
            get
            {
                // Cancelling discards the typed message, so a reopened popup starts empty.
                return this.cancelCommand ?? (this.cancelCommand = new Command(() =>
                {
                    this.Message = string.Empty;
                    this.ShowPopup = false;
                }));
            }
        }
    }
}

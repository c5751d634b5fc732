namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    using System.Threading.Tasks;
    using Privelia.Mobile.Forms.Resources;
    using Privelia.Mobile.Services.Contracts;
    using Privelia.Service.Domain.Messages;

    /// <summary>
    /// View model for the page that reports a bug.
    /// </summary>
    public class BugFeedbackViewModel : FeedbackViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BugFeedbackViewModel"/> class.
        /// </summary>
        /// <param name="accountService">The account service.</param>
        public BugFeedbackViewModel(IAccountService accountService)
            : base(accountService)
        {
            // Title is assigned here, not overridden; only the send call is specific to this
            // feedback kind.
            this.Title = AppResources.BugFeedbackMenuItem;
        }

        /// <summary>
        /// Gets the text that explains what to write.
        /// </summary>
        public override string Description
        {
            get { return AppResources.BugFeedbackMenuItem; }
        }

        /// <summary>
        /// Sends the bug report to the service.
        /// </summary>
        /// <param name="feedback">The bug report.</param>
        /// <returns>The service response.</returns>
        protected override Task<ServiceResponse> SendFeedback(string feedback)
        {
            // The typed text is passed to the service unchanged, and its response is returned as
            // is.
            return this.AccountService.SendBugFeedback(feedback);
        }
    }
}

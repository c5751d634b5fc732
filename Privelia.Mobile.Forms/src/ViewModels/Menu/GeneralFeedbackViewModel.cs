/*
 * Supplies the general variant of the feedback screen: the base class handles the form and calls
 * SendFeedback, which here forwards the text to the account service's general-feedback call.
 */
using System.Threading.Tasks;
using Privelia.Mobile.Forms.Resources;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Forms.ViewModels.Menu
{
    public class GeneralFeedbackViewModel : FeedbackViewModelBase
    {
        public GeneralFeedbackViewModel(IAccountService accountService)
            : base(accountService)
        {
            Title = AppResources.GeneralFeedbackMenuItem;
        }
        public override string Description
        {
            get
            {
                return AppResources.GeneralFeedbackDescription;
            }
        }
        /// <summary>
        /// The service task is returned without awaiting, so the caller observes its
        /// ServiceResponse or exception.
        /// </summary>
        protected override Task<ServiceResponse> SendFeedback(string feedback)
        {
            return AccountService.SendGeneralFeedback(feedback);
        }
    }
}

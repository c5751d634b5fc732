namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// Feedback sent by the user.
    /// </summary>
    public class UserFeedbackRequest
    {
        public string Message { get; set; }
    }
}

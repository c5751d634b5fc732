namespace Privelia.Service.Domain.Messages
{
    using Privelia.Service.Domain.Messages.Contracts;

    /// <summary>
    /// The answer of the service to a call: it succeeded when it carries no error message.
    /// </summary>
    public class ServiceResponse : IServiceResponse
    {
        public ServiceResponse()
        {
        }

        public ServiceResponse(string errorMessage)
        {
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Null and empty both count as success; only a non-empty message marks failure.
        /// </summary>
        public bool Succeeded => string.IsNullOrEmpty(this.ErrorMessage);

        public string ErrorMessage { get; set; }
    }
}

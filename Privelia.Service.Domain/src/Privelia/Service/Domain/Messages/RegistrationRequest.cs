namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// The details of a new account.
    /// </summary>
    public class RegistrationRequest
    {
        public string EmailAddress { get; set; }

        public string Password { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}

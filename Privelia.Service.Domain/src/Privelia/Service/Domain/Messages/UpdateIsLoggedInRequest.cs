namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// Tells the service whether the user is logged in.
    /// </summary>
    public class UpdateIsLoggedInRequest
    {
        public bool IsLoggedIn { get; set; }
    }
}

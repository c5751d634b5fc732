// Stand-in for Microsoft.WindowsAzure.MobileServices.MobileServiceUser: the logged-in user and the token.
namespace Microsoft.WindowsAzure.MobileServices
{
    /// <summary>
    /// The user logged in to the service, with the token that goes with each call.
    /// </summary>
    public class MobileServiceUser
    {
        public MobileServiceUser(string userId)
        {
            this.UserId = userId;
        }

        public string UserId { get; set; }

        public string MobileServiceAuthenticationToken { get; set; }
    }
}

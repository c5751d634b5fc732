using System;

namespace Privelia.Mobile.Model
{
    /// <summary>
    /// The account logged in on this device, kept in the device's account store.
    /// </summary>
    public class AccountDetails
    {
        /// <summary>
        /// Set from the service account's id. CreateAccount also stores the same id as text in
        /// UserId.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the user id the service knows the account by.
        /// </summary>
        public string UserId { get; set; }

        public string EmailAddress { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the token of the last login; null after logging out.
        /// </summary>
        public string AuthenticationToken { get; set; }

        /// <summary>
        /// Rewritten on every successful login to match the way the user logged in.
        /// </summary>
        public bool IsFacebookAccount { get; set; }
    }
}

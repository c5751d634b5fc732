using System;
using Privelia.Service.Domain;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    [Preserve]
    [Table("ChatProfiles")]
    public class ChatProfile : ProfileBase
    {
        public bool UnreadMessages { get; set; }

        /// <summary>
        /// flag that tells if the user has been logged in
        /// </summary>
        public bool IsLoggedIn { get; set; }

        /// <summary>
        /// The latest datetime that the user has been logged in
        /// </summary>
        public DateTime? LastLoggedInDateTime { get; set; }

        public string LastMessage { get; set; }

        public bool LastMessageReceived { get; set; }

        /// <summary>
        /// Indexed nullable column; rows with no LastInteraction value are still stored.
        /// </summary>
        [Indexed]
        public DateTime? LastInteraction { get; set; }
    }
}

using System;
using Privelia.Service.Domain;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    /// <summary>
    /// A matching profile to be shown in the dating mosaic.
    /// </summary>
    [Preserve]
    [Table("Profiles")]
    public class Profile : ProfileBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether the profile is shown in the mosaic now.
        /// </summary>
        public bool Staged { get; set; }

        /// <summary>
        /// Gets or sets the opinion given on the profile; null while none was given.
        /// </summary>
        public bool? Like { get; set; }

        /// <summary>
        /// Gets or sets when the profile was last shown.
        /// </summary>
        public DateTime? LastViewDate { get; set; }

        /// <summary>
        /// Gets or sets when the opinion was given.
        /// </summary>
        public DateTime? LastLikedDate { get; set; }

        /// <summary>
        /// Gets or sets the place of the profile in the queue of profiles to show.
        /// </summary>
        public int ViewOrder { get; set; }

        /// <summary>
        /// Gets or sets how well the profile matches.
        /// </summary>
        public double MatchScore { get; set; }
    }
}

/*
 * Like or dislike for a profile; the composite OpinionProfiles index covers ProfileId first, then
 * OpinionDate.
 */
using System;
using SQLite.Net.Attributes;

namespace Privelia.Mobile.Model
{
    public class Opinion : LocalEntity
    {
        [Indexed("OpinionProfiles", 0)]
        public Guid ProfileId { get; set; }

        public bool Like { get; set; }

        [Indexed("OpinionProfiles", 1)]
        public DateTime OpinionDate { get; set; }
    }
}

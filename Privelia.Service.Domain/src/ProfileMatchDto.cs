namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A profile that matches the preferences of the user.
    /// </summary>
    [DataContract]
    public class ProfileMatchDto : ProfileDetailsDto
    {
        /// <summary>
        /// DataContract is not inherited, so this class carries its own; the base DataMember
        /// members serialize along with these.
        /// </summary>
        [DataMember]
        public int ViewOrder { get; set; }

        [DataMember]
        public double MatchScore { get; set; }
    }
}

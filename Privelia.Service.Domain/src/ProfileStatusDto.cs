/*
 * Carries a profile's account, video and counter status across a data contract boundary, and
 * derives two readiness checks from its flags. HasValidProfile builds on IsAccountValid, adding
 * the three profile and video flags. Equality and hashing use only the two ids and the six flags.
 * ErrorMessage, the unread counts and the like counts therefore never make two instances differ.
 */
namespace Privelia.Service.Domain.Model
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ProfileStatusDto
    {
        /// <summary>
        /// Nullable. Equals treats two null ids as equal, and GetHashCode maps a null id to 0.
        /// </summary>
        [DataMember]
        public Guid? ProfileId { get; set; }

        [DataMember]
        public Guid AccountId { get; set; }

        [DataMember]
        public bool HasAccount { get; set; }

        [DataMember]
        public bool IsAccountVerified { get; set; }

        [DataMember]
        public bool HasAgreedToConditions { get; set; }

        [DataMember]
        public bool HasProfile { get; set; }

        [DataMember]
        public bool HasProfileVideo { get; set; }

        [DataMember]
        public bool IsProfileVideoAccepted { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public int UnreadChatMessages { get; set; }

        [DataMember]
        public int UnreadNotifications { get; set; }

        [DataMember]
        public int PurchasedLikes { get; set; }

        [DataMember]
        public int UsedLikes { get; set; }

        /// <summary>
        /// Not a DataMember, so it is recomputed from the flags on each side rather than
        /// serialized. It is true only when all three account flags are true.
        /// </summary>
        public bool IsAccountValid => HasAccount && HasAgreedToConditions && IsAccountVerified;

        /// <summary>
        /// Also not serialized. With HasProfile, HasProfileVideo and IsProfileVideoAccepted all
        /// true but IsAccountVerified false, this is still false.
        /// </summary>
        public bool HasValidProfile => IsAccountValid && HasProfile && HasProfileVideo && IsProfileVideoAccepted;

        public override int GetHashCode()
        {
            // Each field is folded in by multiplying the running value by 397 and XORing. The
            // multiplication relies on integer overflow wrapping, as it does in the default
            // unchecked context.
            int hashCode = ProfileId.GetHashCode();
            hashCode = (hashCode * 397) ^ AccountId.GetHashCode();
            hashCode = (hashCode * 397) ^ HasAccount.GetHashCode();
            hashCode = (hashCode * 397) ^ IsAccountVerified.GetHashCode();
            hashCode = (hashCode * 397) ^ HasAgreedToConditions.GetHashCode();
            hashCode = (hashCode * 397) ^ HasProfile.GetHashCode();
            hashCode = (hashCode * 397) ^ HasProfileVideo.GetHashCode();
            hashCode = (hashCode * 397) ^ IsProfileVideoAccepted.GetHashCode();
            return hashCode;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Comparing exact types means a derived instance never equals a base one, which keeps
            // Equals symmetric.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((ProfileStatusDto)obj);
        }

        /// <summary>
        /// Assumes other is non-null; the object override checks this before calling.
        /// </summary>
        protected bool Equals(ProfileStatusDto other)
        {
            return this.ProfileId.Equals(other.ProfileId) && this.AccountId.Equals(other.AccountId)
                   && this.HasAccount.Equals(other.HasAccount)
                   && this.IsAccountVerified.Equals(other.IsAccountVerified)
                   && this.HasAgreedToConditions.Equals(other.HasAgreedToConditions)
                   && this.HasProfile.Equals(other.HasProfile)
                   && this.HasProfileVideo.Equals(other.HasProfileVideo)
                   && this.IsProfileVideoAccepted.Equals(other.IsProfileVideoAccepted);
        }
    }
}

namespace Privelia.Service.Domain.Messages
{
    using System.Collections.Generic;

    /// <summary>
    /// The views and opinions of profiles kept on the device.
    /// </summary>
    public class UpdateProfileLikesAndViewsRequest
    {
        /// <summary>
        /// Each sequence is null unless set, and the two may name different profiles.
        /// </summary>
        public IEnumerable<UpdateProfileLastViewDate> LastViewDates { get; set; }

        public IEnumerable<UpdateProfileOpinion> Opinions { get; set; }
    }
}

namespace Privelia.Service.Domain.Messages
{
    /// <summary>
    /// Asks for an amount of matching profiles.
    /// </summary>
    public class MatchRequest
    {
        /// <summary>
        /// The number of matching profiles asked for.
        /// </summary>
        public int Amount { get; set; }
    }
}

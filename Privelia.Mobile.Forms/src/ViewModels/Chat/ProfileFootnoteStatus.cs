namespace Privelia.Mobile.Forms.ViewModels.Chat
{
    /// <summary>
    /// What the chat page tells about the other profile's presence.
    /// </summary>
    public enum ProfileFootnoteStatus
    {
        /// <summary>
        /// Zero is the enum default, so an unset status reads as this member.
        /// </summary>
        ActiveNotServer = 0,
        ActiveRecently,
        Inactive
    }
}

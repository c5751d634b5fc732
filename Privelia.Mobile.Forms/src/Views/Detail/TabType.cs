namespace Privelia.Mobile.Forms.Views.Detail
{
    /// <summary>
    /// The tabs of the main tab page, by index.
    /// </summary>
    public enum TabType
    {
        /// <summary>
        /// Each value is the tab's index, so the order must match.
        /// </summary>
        Dating = 0,
        Chat = 1,
        Menu = 2
    }
}

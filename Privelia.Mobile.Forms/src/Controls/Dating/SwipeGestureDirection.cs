/*
 * Swipe directions as distinct single-bit values, with None as zero.
 */
namespace Privelia.Mobile.Forms.Controls.Dating
{
    public enum SwipeGestureDirection
    {
        None = 0x00,
        Right = 0x01,
        Left = 0x02,
        Up = 0x04,
        Down = 0x08
    }
}

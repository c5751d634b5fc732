// Stand-in for Android.Views.MotionEvent: one touch (action and position relative to the view it is sent to).
namespace Android.Views
{
    /// <summary>
    /// Touch actions.
    /// </summary>
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    /// <summary>
    /// Modifier keys held during an event.
    /// </summary>
    public enum MetaKeyStates
    {
        None = 0
    }

    /// <summary>
    /// A touch on the screen.
    /// </summary>
    public sealed class MotionEvent : Java.Lang.Object
    {
        private float x;
        private float y;

        private MotionEvent()
        {
        }

        public MotionEventActions Action { get; private set; }

        public long DownTime { get; private set; }

        public long EventTime { get; private set; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
        }

        public static MotionEvent Obtain(MotionEvent other)
        {
            return Obtain(other.DownTime, other.EventTime, other.Action, other.x, other.y, MetaKeyStates.None);
        }

        public float GetX()
        {
            return this.x;
        }

        public float GetY()
        {
            return this.y;
        }

        public void OffsetLocation(float deltaX, float deltaY)
        {
            this.x += deltaX;
            this.y += deltaY;
        }
    }
}

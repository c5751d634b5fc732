// Stand-in for Android.Views.GestureDetector: a down/up pair within the touch slop is a single tap; moves past the slop are scrolls, and an up after a fast move is a fling.
namespace Android.Views
{
    using System;
    using Android.Content;

    /// <summary>
    /// Turns touches into gestures for a listener.
    /// </summary>
    public class GestureDetector : Java.Lang.Object
    {
        private const float TouchSlop = 16;
        private const float MinimumFlingVelocity = 100;

        private readonly IOnGestureListener listener;
        private MotionEvent down;
        private float lastX;
        private float lastY;
        private bool inTapRegion;

        [Obsolete("Use GestureDetector(Context, IOnGestureListener).")]
        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// The context is ignored here, while Android reads the touch slop and minimum fling
        /// velocity for that context from ViewConfiguration instead of using fixed values like the
        /// ones above.
        /// </summary>
        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Listener for the basic gestures.
        /// </summary>
        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        /// <summary>
        /// Listener for taps that are known not to start a double tap.
        /// </summary>
        public interface IOnDoubleTapListener
        {
            bool OnDoubleTap(MotionEvent e);

            bool OnDoubleTapEvent(MotionEvent e);

            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    this.down = MotionEvent.Obtain(e);
                    this.lastX = e.GetX();
                    this.lastY = e.GetY();
                    // Unlike Android, no timers start here, so this stub never calls OnShowPress
                    // or OnLongPress.
                    this.inTapRegion = true;
                    return this.listener.OnDown(e);
                case MotionEventActions.Move:
                    if (this.down == null)
                    {
                        return false;
                    }

                    if (this.inTapRegion)
                    {
                        var dx = e.GetX() - this.down.GetX();
                        var dy = e.GetY() - this.down.GetY();
                        if ((dx * dx) + (dy * dy) <= TouchSlop * TouchSlop)
                        {
                            return false;
                        }

                        this.inTapRegion = false;
                    }

                    var handled = this.listener.OnScroll(this.down, e, this.lastX - e.GetX(), this.lastY - e.GetY());
                    this.lastX = e.GetX();
                    this.lastY = e.GetY();
                    return handled;
                case MotionEventActions.Up:
                    if (this.down == null)
                    {
                        return false;
                    }

                    var start = this.down;
                    this.down = null;
                    if (this.inTapRegion)
                    {
                        var tapHandled = this.listener.OnSingleTapUp(e);
                        var doubleTapListener = this.listener as IOnDoubleTapListener;
                        // This stub calls OnSingleTapConfirmed at once and never calls
                        // OnDoubleTap, while Android first waits out the double-tap timeout and
                        // calls OnDoubleTap instead if a second tap comes.
                        return (doubleTapListener != null && doubleTapListener.OnSingleTapConfirmed(e)) || tapHandled;
                    }

                    // The velocity here is the average over the whole gesture, while Android takes
                    // the recent velocity from a VelocityTracker.
                    var seconds = Math.Max(1, e.EventTime - start.EventTime) / 1000f;
                    var velocityX = (e.GetX() - start.GetX()) / seconds;
                    var velocityY = (e.GetY() - start.GetY()) / seconds;
                    if (Math.Abs(velocityX) > MinimumFlingVelocity || Math.Abs(velocityY) > MinimumFlingVelocity)
                    {
                        return this.listener.OnFling(start, e, velocityX, velocityY);
                    }

                    return false;
                default:
                    this.down = null;
                    return false;
            }
        }

        /// <summary>
        /// A listener that answers every gesture with "not handled"; subclasses override what they need.
        /// </summary>
        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e)
            {
                return false;
            }

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                return false;
            }

            public virtual void OnLongPress(MotionEvent e)
            {
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
            {
                return false;
            }

            public virtual void OnShowPress(MotionEvent e)
            {
            }

            public virtual bool OnSingleTapUp(MotionEvent e)
            {
                return false;
            }

            public virtual bool OnDoubleTap(MotionEvent e)
            {
                return false;
            }

            public virtual bool OnDoubleTapEvent(MotionEvent e)
            {
                return false;
            }

            public virtual bool OnSingleTapConfirmed(MotionEvent e)
            {
                return false;
            }
        }
    }
}

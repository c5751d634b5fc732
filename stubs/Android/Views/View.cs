// Stand-in for Android.Views.View: a view keeps its properties, bounds and event handlers; touch events are handed to its Touch handlers; it learns when it is attached to and detached from the window.
namespace Android.Views
{
    using System;
    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Graphics.Drawables;

    /// <summary>
    /// Visibility of a view.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    /// <summary>
    /// Placement of content within a view.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80
    }

    /// <summary>
    /// Alignment of text within a view.
    /// </summary>
    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6
    }

    /// <summary>
    /// A rectangle on the screen that handles touches.
    /// </summary>
    public class View : Java.Lang.Object
    {
        private Drawable background;

        public View(Context context)
        {
            this.Context = context;
        }

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<GenericMotionEventArgs> GenericMotion;

        public Context Context { get; private set; }

        public Resources Resources
        {
            get { return this.Context.Resources; }
        }

        public ViewStates Visibility { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public ViewGroup Parent { get; internal set; }

        public bool IsAttachedToWindow { get; private set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width
        {
            get { return this.Right - this.Left; }
        }

        public int Height
        {
            get { return this.Bottom - this.Top; }
        }

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float Rotation { get; set; }

        /// <summary>
        /// PivotX reads 0 until it is set; Android's pivot defaults to the centre of the view.
        /// </summary>
        public float PivotX { get; set; }

        public float PivotY { get; set; }

        public float Alpha { get; set; } = 1;

        public TextAlignment TextAlignment { get; set; }

        public Drawable Background
        {
            get { return this.background; }
        }

        public void SetBackgroundDrawable(Drawable drawable)
        {
            this.background = drawable;
        }

        public void SetBackgroundResource(int resid)
        {
            // Android clears the background when resid is 0; this stub looks 0 up like any other
            // id.
            this.background = this.Resources.GetDrawable(resid);
        }

        public virtual void SetBackgroundColor(Color color)
        {
            this.background = new ColorDrawable(color);
        }

        public float GetX()
        {
            return this.Left + this.TranslationX;
        }

        public void SetX(float x)
        {
            this.TranslationX = x - this.Left;
        }

        /// <summary>
        /// Does nothing here, and no OnDraw follows; Android schedules a redraw that calls OnDraw.
        /// </summary>
        public void Invalidate()
        {
        }

        /// <summary>
        /// Runs the action on the UI thread, after what is already queued there.
        /// </summary>
        public bool Post(Action action)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
            return true;
        }

        /// <summary>
        /// Takes the sizes of two MeasureSpec values as the measured size.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Takes the size bits whatever the spec's mode and calls no OnMeasure; Android lets
            // OnMeasure set the measured size.
            this.MeasuredWidth = widthMeasureSpec & 0x3fffffff;
            this.MeasuredHeight = heightMeasureSpec & 0x3fffffff;
        }

        /// <summary>
        /// Places the view within its parent, then lets it place its children.
        /// </summary>
        public virtual void Layout(int l, int t, int r, int b)
        {
            var changed = l != this.Left || t != this.Top || r != this.Right || b != this.Bottom;
            this.Left = l;
            this.Top = t;
            this.Right = r;
            this.Bottom = b;
            this.OnLayout(changed, l, t, r, b);
        }

        /// <summary>
        /// Hands a touch to the Touch handlers; when none handles it, to <see cref="OnTouchEvent"/>.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            var handler = this.Touch;
            if (handler != null)
            {
                var args = new TouchEventArgs(true, e);
                handler(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }

            return this.OnTouchEvent(e);
        }

        /// <summary>
        /// Hands a hover or pointer event to the GenericMotion handlers.
        /// </summary>
        public bool DispatchGenericMotionEvent(MotionEvent e)
        {
            var handler = this.GenericMotion;
            // With no handler, or one that leaves the event unhandled, the event goes nowhere;
            // Android then hands it to OnGenericMotionEvent.
            if (handler == null)
            {
                return false;
            }

            var args = new GenericMotionEventArgs(true, e);
            handler(this, args);
            return args.Handled;
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal virtual void DispatchAttachedToWindow()
        {
            if (this.IsAttachedToWindow)
            {
                return;
            }

            this.IsAttachedToWindow = true;
            this.OnAttachedToWindow();
        }

        internal virtual void DispatchDetachedFromWindow()
        {
            if (!this.IsAttachedToWindow)
            {
                return;
            }

            this.IsAttachedToWindow = false;
            this.OnDetachedFromWindow();
        }

        /// <summary>
        /// The arguments of the Touch event.
        /// </summary>
        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                this.Handled = handled;
                this.Event = e;
            }

            public MotionEvent Event { get; private set; }

            public bool Handled { get; set; }
        }

        /// <summary>
        /// The arguments of the GenericMotion event.
        /// </summary>
        public class GenericMotionEventArgs : EventArgs
        {
            public GenericMotionEventArgs(bool handled, MotionEvent e)
            {
                this.Handled = handled;
                this.Event = e;
            }

            public MotionEvent Event { get; private set; }

            public bool Handled { get; set; }
        }
    }
}

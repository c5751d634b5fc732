// Stand-in for Android.Widget (TextView, EditText, Button, ImageView, FrameLayout): they keep text, font, colours and compound drawables; a Button raises Click when touched and released on it.
namespace Android.Widget
{
    using System;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Views;

    /// <summary>
    /// A view that shows text.
    /// </summary>
    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }

        public string Text { get; set; }

        public string Hint { get; set; }

        public float TextSize { get; set; }

        public GravityFlags Gravity { get; set; }

        public Typeface Typeface { get; set; }

        public Color CurrentTextColor { get; private set; }

        /// <summary>The drawables at the start, top, end and bottom of the text.</summary>
        public Drawable[] CompoundDrawablesRelative { get; private set; } = new Drawable[4];

        public void SetTextColor(Color color)
        {
            this.CurrentTextColor = color;
        }

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom)
        {
            this.CompoundDrawablesRelative = new[] { start, top, end, bottom };
        }
    }

    /// <summary>
    /// A text view the user types into.
    /// </summary>
    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }
    }

    /// <summary>
    /// A text view the user presses.
    /// </summary>
    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
        }

        public event EventHandler Click;

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up && this.Click != null)
            {
                this.Click(this, EventArgs.Empty);
            }

            return true;
        }
    }

    /// <summary>
    /// A view that shows an image.
    /// </summary>
    public class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }
    }

    /// <summary>
    /// A view group that stacks its children.
    /// </summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// The size a child of a frame layout asks for.
        /// </summary>
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }
}

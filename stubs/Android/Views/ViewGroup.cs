// Stand-in for Android.Views.ViewGroup: keeps its children, passes attachment on to them and hands each touch to the child under it (the child that took the down keeps the gesture).
namespace Android.Views
{
    using System.Collections.Generic;
    using Android.Content;

    /// <summary>
    /// A view that holds other views.
    /// </summary>
    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();
        private View touchTarget;

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public int ChildCount
        {
            get { return this.children.Count; }
        }

        public View GetChildAt(int index)
        {
            return this.children[index];
        }

        public void AddView(View child)
        {
            this.AddView(child, this.children.Count);
        }

        public void AddView(View child, int index)
        {
            // Android throws when the child already has a parent, but this stub moves the child
            // out of its old parent instead.
            if (child.Parent != null)
            {
                child.Parent.RemoveView(child);
            }

            this.children.Insert(index, child);
            child.Parent = this;
            if (this.IsAttachedToWindow)
            {
                child.DispatchAttachedToWindow();
            }
        }

        public void RemoveView(View child)
        {
            if (!this.children.Remove(child))
            {
                return;
            }

            child.Parent = null;
            child.DispatchDetachedFromWindow();
            if (this.touchTarget == child)
            {
                // Android sends a cancel event to a removed touch target, but this stub only
                // forgets the target.
                this.touchTarget = null;
            }
        }

        public void RemoveAllViews()
        {
            foreach (var child in this.children.ToArray())
            {
                this.RemoveView(child);
            }
        }

        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Unlike Android, there is no OnInterceptTouchEvent step here, so a group never takes
            // a gesture back from the child that took the down.
            if (e.Action == MotionEventActions.Down)
            {
                this.touchTarget = null;
                for (var i = this.children.Count - 1; i >= 0 && this.touchTarget == null; i--)
                {
                    var child = this.children[i];
                    var x = e.GetX() - child.GetX();
                    var y = e.GetY() - (child.Top + child.TranslationY);
                    if (child.Visibility == ViewStates.Visible && x >= 0 && y >= 0 && x < child.Width && y < child.Height
                        && this.DispatchToChild(child, e))
                    {
                        this.touchTarget = child;
                    }
                }

                if (this.touchTarget != null)
                {
                    return true;
                }
            }
            else if (this.touchTarget != null)
            {
                var target = this.touchTarget;
                if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
                {
                    this.touchTarget = null;
                }

                return this.DispatchToChild(target, e);
            }

            return base.DispatchTouchEvent(e);
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            foreach (var child in this.children.ToArray())
            {
                child.DispatchAttachedToWindow();
            }
        }

        internal override void DispatchDetachedFromWindow()
        {
            foreach (var child in this.children.ToArray())
            {
                child.DispatchDetachedFromWindow();
            }

            base.DispatchDetachedFromWindow();
        }

        private bool DispatchToChild(View child, MotionEvent e)
        {
            var dx = -child.GetX();
            var dy = -(child.Top + child.TranslationY);
            e.OffsetLocation(dx, dy);
            try
            {
                return child.DispatchTouchEvent(e);
            }
            finally
            {
                e.OffsetLocation(-dx, -dy);
            }
        }

        /// <summary>
        /// The size a view asks of its parent.
        /// </summary>
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                this.Width = width;
                this.Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }
}

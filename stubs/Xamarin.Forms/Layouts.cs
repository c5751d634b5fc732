// Stand-in for the Xamarin.Forms layouts (Layout, StackLayout, AbsoluteLayout, Grid, ContentView, ScrollView, Frame): they keep their children in order, without layout maths.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Names the property that a XAML element's children fill.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// The children of an element, kept in the element tree as they are added and removed.
    /// </summary>
    internal class ChildCollection<T> : Collection<T>
        where T : Element
    {
        private readonly Element owner;
        private readonly Action changed;

        public ChildCollection(Element owner, Action changed = null)
        {
            this.owner = owner;
            this.changed = changed;
        }

        internal void Move(T item, int index)
        {
            if (this.Items.Remove(item))
            {
                this.Items.Insert(index, item);
                this.owner.MoveLogicalChild(item, index);
                this.changed?.Invoke();
                (this.owner as VisualElement)?.ArrangeIfSized();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.owner.InsertLogicalChild(index, item);
            this.changed?.Invoke();
            (this.owner as VisualElement)?.ArrangeIfSized();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            this.owner.RemoveLogicalChild(item);
            this.changed?.Invoke();
            (this.owner as VisualElement)?.ArrangeIfSized();
        }

        protected override void SetItem(int index, T item)
        {
            this.RemoveItem(index);
            this.InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            while (this.Count > 0)
            {
                this.RemoveItem(this.Count - 1);
            }
        }
    }

    /// <summary>
    /// A view that holds other views.
    /// </summary>
    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create("Padding", typeof(Thickness), typeof(Layout), default(Thickness));

        public Thickness Padding
        {
            get { return (Thickness)this.GetValue(PaddingProperty); }
            set { this.SetValue(PaddingProperty, value); }
        }

        /// <summary>
        /// This stub leaves the body empty, so calling it places nothing again; in Xamarin.Forms it
        /// makes the layout size and arrange its children anew.
        /// </summary>
        public void ForceLayout()
        {
        }

        public void RaiseChild(View view)
        {
            this.MoveChild(view, int.MaxValue);
        }

        internal virtual void MoveChild(View view, int index)
        {
        }
    }

    /// <summary>
    /// A layout whose children are views of type T.
    /// </summary>
    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout
        where T : View
    {
        private readonly ChildCollection<T> children;

        protected Layout()
        {
            this.children = this.CreateChildren();
        }

        public IList<T> Children => this.children;

        internal virtual ChildCollection<T> CreateChildren()
        {
            return new ChildCollection<T>(this);
        }

        internal override void MoveChild(View view, int index)
        {
            if (view is T child && this.children.Contains(child))
            {
                this.children.Move(child, Math.Min(index, this.children.Count - 1));
            }
        }
    }

    /// <summary>
    /// Stacks its children vertically or horizontally.
    /// </summary>
    public class StackLayout : Layout<View>
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create("Orientation", typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical);
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create("Spacing", typeof(double), typeof(StackLayout), 6.0);

        public StackOrientation Orientation
        {
            get { return (StackOrientation)this.GetValue(OrientationProperty); }
            set { this.SetValue(OrientationProperty, value); }
        }

        public double Spacing
        {
            get { return (double)this.GetValue(SpacingProperty); }
            set { this.SetValue(SpacingProperty, value); }
        }

        internal override void ArrangeChildren()
        {
            var inner = Arrangement.Inner(this, this.Padding);
            var vertical = this.Orientation == StackOrientation.Vertical;
            var visible = this.Children.Where(c => c.IsVisible).ToList();
            var requests = visible.Select(c => vertical ? c.HeightRequest : c.WidthRequest).ToList();
            var length = vertical ? inner.Height : inner.Width;
            // This stub ignores Expands and splits all free space among children without a size
            // request, a vertical stack weighting each by its needed height. Example: a height of
            // 100, spacing 6, and children with requests of 20 and none give the second child 100
            // - 20 - 6 = 74. Xamarin.Forms instead gives each child its measured size and shares
            // leftover space only among children whose options expand.
            var free = Math.Max(0, length - requests.Where(r => r >= 0).Sum() - (this.Spacing * Math.Max(0, visible.Count - 1)));

            // Children without a request share the free space, in a vertical stack by the height they need.
            var needs = visible.Select(c => vertical ? Arrangement.NeededHeight(c) : 1).ToList();
            var need = Enumerable.Range(0, visible.Count).Where(i => requests[i] < 0).Sum(i => needs[i]);
            var position = vertical ? inner.Y : inner.X;
            for (var i = 0; i < visible.Count; i++)
            {
                var size = requests[i] >= 0 ? requests[i] : need > 0 ? free * needs[i] / need : 0;
                visible[i].Layout(vertical
                    ? Arrangement.Across(visible[i], new Rectangle(inner.X, position, inner.Width, size), true)
                    : Arrangement.Across(visible[i], new Rectangle(position, inner.Y, size, inner.Height), false));
                position += size + this.Spacing;
            }
        }
    }

    /// <summary>
    /// Places its children at bounds that may be proportional to its own size.
    /// </summary>
    public class AbsoluteLayout : Layout<View>
    {
        public const double AutoSize = -1;

        public static readonly BindableProperty LayoutBoundsProperty = BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(AbsoluteLayout), new Rectangle(0, 0, AutoSize, AutoSize), propertyChanged: ParentArrange);
        public static readonly BindableProperty LayoutFlagsProperty = BindableProperty.CreateAttached("LayoutFlags", typeof(AbsoluteLayoutFlags), typeof(AbsoluteLayout), AbsoluteLayoutFlags.None, propertyChanged: ParentArrange);

        public interface IAbsoluteList<T> : IList<T>
            where T : View
        {
            void Add(View view, Rectangle bounds, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None);

            void Add(View view, Point position);
        }

        public new IAbsoluteList<View> Children => (IAbsoluteList<View>)base.Children;

        public static Rectangle GetLayoutBounds(BindableObject bindable) => (Rectangle)bindable.GetValue(LayoutBoundsProperty);

        public static void SetLayoutBounds(BindableObject bindable, Rectangle bounds) => bindable.SetValue(LayoutBoundsProperty, bounds);

        public static AbsoluteLayoutFlags GetLayoutFlags(BindableObject bindable) => (AbsoluteLayoutFlags)bindable.GetValue(LayoutFlagsProperty);

        public static void SetLayoutFlags(BindableObject bindable, AbsoluteLayoutFlags flags) => bindable.SetValue(LayoutFlagsProperty, flags);

        internal override ChildCollection<View> CreateChildren()
        {
            return new AbsoluteList(this);
        }

        internal override void ArrangeChildren()
        {
            var inner = Arrangement.Inner(this, this.Padding);
            foreach (var child in this.Children)
            {
                var bounds = GetLayoutBounds(child);
                var flags = GetLayoutFlags(child);
                // An auto-sized child with no request takes the full inner width or height here;
                // Xamarin.Forms measures the child to find its size.
                var width = flags.HasFlag(AbsoluteLayoutFlags.WidthProportional) ? bounds.Width * inner.Width : bounds.Width >= 0 ? bounds.Width : child.WidthRequest >= 0 ? child.WidthRequest : inner.Width;
                var height = flags.HasFlag(AbsoluteLayoutFlags.HeightProportional) ? bounds.Height * inner.Height : bounds.Height >= 0 ? bounds.Height : child.HeightRequest >= 0 ? child.HeightRequest : inner.Height;
                var x = flags.HasFlag(AbsoluteLayoutFlags.XProportional) ? (inner.Width - width) * bounds.X : bounds.X;
                var y = flags.HasFlag(AbsoluteLayoutFlags.YProportional) ? (inner.Height - height) * bounds.Y : bounds.Y;
                child.Layout(new Rectangle(inner.X + x, inner.Y + y, width, height));
            }
        }

        private sealed class AbsoluteList : ChildCollection<View>, IAbsoluteList<View>
        {
            public AbsoluteList(Element owner)
                : base(owner)
            {
            }

            public void Add(View view, Rectangle bounds, AbsoluteLayoutFlags flags = AbsoluteLayoutFlags.None)
            {
                SetLayoutBounds(view, bounds);
                SetLayoutFlags(view, flags);
                this.Add(view);
            }

            public void Add(View view, Point position)
            {
                SetLayoutBounds(view, new Rectangle(position.X, position.Y, AutoSize, AutoSize));
                this.Add(view);
            }
        }
    }

    /// <summary>
    /// Places its children in rows and columns.
    /// </summary>
    public class Grid : Layout<View>
    {
        /// <summary>
        /// This stub accepts a negative row or column, which then fails at the array index during
        /// arrangement; Xamarin.Forms validates the value and throws ArgumentException when it is
        /// below zero.
        /// </summary>
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0, propertyChanged: ParentArrange);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0, propertyChanged: ParentArrange);
        public static readonly BindableProperty RowSpacingProperty = BindableProperty.Create("RowSpacing", typeof(double), typeof(Grid), 6.0);
        public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create("ColumnSpacing", typeof(double), typeof(Grid), 6.0);

        public interface IGridList<T> : IList<T>
            where T : View
        {
            /// <summary>
            /// Only this one add method exists here; the library's grid child list also has
            /// overloads that take spans, and AddHorizontal and AddVertical.
            /// </summary>
            void Add(View view, int left, int top);

        }

        public new IGridList<View> Children => (IGridList<View>)base.Children;

        public RowDefinitionCollection RowDefinitions { get; set; } = new RowDefinitionCollection();

        public ColumnDefinitionCollection ColumnDefinitions { get; set; } = new ColumnDefinitionCollection();

        public double RowSpacing
        {
            get { return (double)this.GetValue(RowSpacingProperty); }
            set { this.SetValue(RowSpacingProperty, value); }
        }

        public double ColumnSpacing
        {
            get { return (double)this.GetValue(ColumnSpacingProperty); }
            set { this.SetValue(ColumnSpacingProperty, value); }
        }

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);

        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);

        public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);

        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);

        internal override ChildCollection<View> CreateChildren()
        {
            return new GridList(this);
        }

        internal override void ArrangeChildren()
        {
            var inner = Arrangement.Inner(this, this.Padding);
            var visible = this.Children.Where(c => c.IsVisible).ToList();
            var rows = Arrangement.Tracks(this.RowDefinitions.Select(r => r.Height).ToList(), visible, GetRow, c => c.HeightRequest, inner.Height, this.RowSpacing);
            var columns = Arrangement.Tracks(this.ColumnDefinitions.Select(c => c.Width).ToList(), visible, GetColumn, c => c.WidthRequest, inner.Width, this.ColumnSpacing);
            // Each child fills exactly one cell here, since this stub has no RowSpan or
            // ColumnSpan; Xamarin.Forms lets a child span several rows or columns.
            foreach (var child in visible)
            {
                int row = GetRow(child), column = GetColumn(child);
                var x = inner.X + columns.Take(column).Sum() + (column * this.ColumnSpacing);
                var y = inner.Y + rows.Take(row).Sum() + (row * this.RowSpacing);
                child.Layout(new Rectangle(x, y, columns[column], rows[row]));
            }
        }

        private sealed class GridList : ChildCollection<View>, IGridList<View>
        {
            public GridList(Element owner)
                : base(owner)
            {
            }

            public void Add(View view, int left, int top)
            {
                SetColumn(view, left);
                SetRow(view, top);
                this.Add(view);
            }
        }
    }

    /// <summary>
    /// A grid row.
    /// </summary>
    public sealed class RowDefinition
    {
        public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    /// <summary>
    /// A grid column.
    /// </summary>
    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    /// <summary>
    /// The rows of a grid.
    /// </summary>
    public sealed class RowDefinitionCollection : List<RowDefinition>
    {
    }

    /// <summary>
    /// The columns of a grid.
    /// </summary>
    public sealed class ColumnDefinitionCollection : List<ColumnDefinition>
    {
    }

    /// <summary>
    /// A view that shows one other view.
    /// </summary>
    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create("Content", typeof(View), typeof(ContentView), null, propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));

        public View Content
        {
            get { return (View)this.GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        internal override void ArrangeChildren()
        {
            this.Content?.Layout(Arrangement.Inner(this, this.Padding));
        }
    }

    /// <summary>
    /// A content view with a frame around it.
    /// </summary>
    public class Frame : ContentView
    {
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create("HasShadow", typeof(bool), typeof(Frame), true);

        public Frame()
        {
            this.Padding = new Thickness(20);
        }

        public bool HasShadow
        {
            get { return (bool)this.GetValue(HasShadowProperty); }
            set { this.SetValue(HasShadowProperty, value); }
        }

    }

    /// <summary>
    /// A view whose content can be scrolled; remembers where it was scrolled to.
    /// </summary>
    [ContentProperty("Content")]
    public class ScrollView : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create("Content", typeof(View), typeof(ScrollView), null, propertyChanged: (b, o, n) => ((Element)b).ReplaceChild((Element)o, (Element)n));
        public View Content
        {
            get { return (View)this.GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Gives the content the height it needs, at least the height of the view.
        /// </summary>
        internal override void ArrangeChildren()
        {
            var inner = Arrangement.Inner(this, this.Padding);
            if (this.Content != null)
            {
                inner.Height = Math.Max(inner.Height, Arrangement.NeededHeight(this.Content));
                this.Content.Layout(inner);
            }
        }

        /// <summary>
        /// Gets the element last scrolled to, and where it was placed.
        /// </summary>
        public Element ScrolledToElement { get; private set; }

        public ScrollToPosition ScrolledToPosition { get; private set; }

        /// <summary>
        /// The returned task is already complete, and this stub only records the element and
        /// position: nothing moves, ScrollX and ScrollY stay unset and no Scrolled event is raised,
        /// unlike Xamarin.Forms.
        /// </summary>
        public Task ScrollToAsync(Element element, ScrollToPosition position, bool animated)
        {
            this.ScrolledToElement = element;
            this.ScrolledToPosition = position;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The plain placement rules that the layouts share.
    /// </summary>
    internal static class Arrangement
    {
        public static Rectangle Inner(VisualElement element, Thickness padding)
        {
            return new Rectangle(padding.Left, padding.Top, Math.Max(0, element.Width - padding.HorizontalThickness), Math.Max(0, element.Height - padding.VerticalThickness));
        }

        /// <summary>
        /// Gives the height a view needs without a limit: its request; for a vertical stack, what its children need; else a
        /// row (the stand-in measures no text).
        /// </summary>
        public static double NeededHeight(View view)
        {
            var stack = view as StackLayout;
            if (view.HeightRequest >= 0 || stack == null || stack.Orientation != StackOrientation.Vertical)
            {
                return view.HeightRequest >= 0 ? view.HeightRequest : ListView.DefaultRowHeight;
            }

            var visible = stack.Children.Where(c => c.IsVisible).ToList();
            return stack.Padding.VerticalThickness + visible.Sum(NeededHeight) + (stack.Spacing * Math.Max(0, visible.Count - 1));
        }

        /// <summary>
        /// Fits a child across a stack: its request and alignment decide its width (vertical stack) or height.
        /// </summary>
        public static Rectangle Across(View child, Rectangle slot, bool vertical)
        {
            var request = vertical ? child.WidthRequest : child.HeightRequest;
            var options = vertical ? child.HorizontalOptions : child.VerticalOptions;
            var available = vertical ? slot.Width : slot.Height;
            if (request < 0 || options.Alignment == LayoutAlignment.Fill || request > available)
            {
                return slot;
            }

            var offset = options.Alignment == LayoutAlignment.Center ? (available - request) / 2 : options.Alignment == LayoutAlignment.End ? available - request : 0;
            return vertical ? new Rectangle(slot.X + offset, slot.Y, request, slot.Height) : new Rectangle(slot.X, slot.Y + offset, slot.Width, request);
        }

        /// <summary>
        /// Sizes grid rows or columns: absolute ones as given, auto ones by their children's requests, star ones share the rest.
        /// </summary>
        public static double[] Tracks(List<GridLength> definitions, List<View> children, Func<BindableObject, int> index, Func<View, double> request, double length, double spacing)
        {
            var count = Math.Max(definitions.Count, children.Select(c => index(c) + 1).DefaultIfEmpty(1).Max());
            var tracks = Enumerable.Range(0, count).Select(i => i < definitions.Count ? definitions[i] : new GridLength(1, GridUnitType.Star)).ToList();
            var sizes = new double[count];
            for (var i = 0; i < count; i++)
            {
                if (tracks[i].IsAbsolute)
                {
                    sizes[i] = tracks[i].Value;
                }
                else if (tracks[i].IsAuto)
                {
                    var requests = children.Where(c => index(c) == i).Select(request).Where(r => r >= 0).ToList();
                    sizes[i] = requests.Count > 0 ? requests.Max() : 0;
                    // An Auto track whose children make no request becomes a one-star track and
                    // shares the free space; in Xamarin.Forms an Auto track is sized by what its
                    // children measure, so an empty one gets no space.
                    tracks[i] = requests.Count > 0 ? tracks[i] : new GridLength(1, GridUnitType.Star);
                }
            }

            var stars = tracks.Where(t => t.IsStar).Sum(t => t.Value);
            var free = Math.Max(0, length - sizes.Sum() - (spacing * (count - 1)));
            for (var i = 0; i < count; i++)
            {
                if (tracks[i].IsStar)
                {
                    sizes[i] = stars > 0 ? free * tracks[i].Value / stars : 0;
                }
            }

            return sizes;
        }
    }
}

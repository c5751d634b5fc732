// Stand-in for Xamarin.Forms.VisualElement and View: visibility, size requests, bounds, colour, focus and gestures, without drawing.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Something that can be animated.
    /// </summary>
    public interface IAnimatable
    {
        void BatchBegin();

        void BatchCommit();
    }

    /// <summary>
    /// An element that is shown: visibility, size requests, bounds, colour, style and focus.
    /// </summary>
    public class VisualElement : Element, IAnimatable
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create("IsVisible", typeof(bool), typeof(VisualElement), true, propertyChanged: ParentArrange);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create("IsEnabled", typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create("Opacity", typeof(double), typeof(VisualElement), 1.0);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create("BackgroundColor", typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create("WidthRequest", typeof(double), typeof(VisualElement), -1.0, propertyChanged: ParentArrange);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create("HeightRequest", typeof(double), typeof(VisualElement), -1.0, propertyChanged: ParentArrange);
        public static readonly BindableProperty MinimumWidthRequestProperty = BindableProperty.Create("MinimumWidthRequest", typeof(double), typeof(VisualElement), -1.0);
        public static readonly BindableProperty MinimumHeightRequestProperty = BindableProperty.Create("MinimumHeightRequest", typeof(double), typeof(VisualElement), -1.0);
        public static readonly BindableProperty TranslationXProperty = BindableProperty.Create("TranslationX", typeof(double), typeof(VisualElement), 0.0);
        public static readonly BindableProperty TranslationYProperty = BindableProperty.Create("TranslationY", typeof(double), typeof(VisualElement), 0.0);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create("Rotation", typeof(double), typeof(VisualElement), 0.0);
        public static readonly BindableProperty ScaleProperty = BindableProperty.Create("Scale", typeof(double), typeof(VisualElement), 1.0);
        public static readonly BindableProperty StyleProperty = BindableProperty.Create("Style", typeof(Style), typeof(VisualElement), null, propertyChanged: (b, o, n) => Style.Switch((VisualElement)b, (Style)o, (Style)n));

        private static readonly BindablePropertyKey XPropertyKey = BindableProperty.CreateReadOnly("X", typeof(double), typeof(VisualElement), 0.0);
        private static readonly BindablePropertyKey YPropertyKey = BindableProperty.CreateReadOnly("Y", typeof(double), typeof(VisualElement), 0.0);
        private static readonly BindablePropertyKey WidthPropertyKey = BindableProperty.CreateReadOnly("Width", typeof(double), typeof(VisualElement), -1.0);
        private static readonly BindablePropertyKey HeightPropertyKey = BindableProperty.CreateReadOnly("Height", typeof(double), typeof(VisualElement), -1.0);
        private static readonly BindablePropertyKey IsFocusedPropertyKey = BindableProperty.CreateReadOnly("IsFocused", typeof(bool), typeof(VisualElement), false);

        public static readonly BindableProperty XProperty = XPropertyKey.BindableProperty;
        public static readonly BindableProperty YProperty = YPropertyKey.BindableProperty;
        public static readonly BindableProperty WidthProperty = WidthPropertyKey.BindableProperty;
        public static readonly BindableProperty HeightProperty = HeightPropertyKey.BindableProperty;
        public static readonly BindableProperty IsFocusedProperty = IsFocusedPropertyKey.BindableProperty;

        private ResourceDictionary resources;
        private INavigation navigation;

        public event EventHandler<FocusEventArgs> Focused;

        public event EventHandler<FocusEventArgs> Unfocused;

        public event EventHandler SizeChanged;

        public bool IsVisible
        {
            get { return (bool)this.GetValue(IsVisibleProperty); }
            set { this.SetValue(IsVisibleProperty, value); }
        }

        public bool IsEnabled
        {
            get { return (bool)this.GetValue(IsEnabledProperty); }
            set { this.SetValue(IsEnabledProperty, value); }
        }

        public double Opacity
        {
            get { return (double)this.GetValue(OpacityProperty); }
            set { this.SetValue(OpacityProperty, value); }
        }

        public Color BackgroundColor
        {
            get { return (Color)this.GetValue(BackgroundColorProperty); }
            set { this.SetValue(BackgroundColorProperty, value); }
        }

        public double WidthRequest
        {
            get { return (double)this.GetValue(WidthRequestProperty); }
            set { this.SetValue(WidthRequestProperty, value); }
        }

        public double HeightRequest
        {
            get { return (double)this.GetValue(HeightRequestProperty); }
            set { this.SetValue(HeightRequestProperty, value); }
        }

        public double MinimumWidthRequest
        {
            get { return (double)this.GetValue(MinimumWidthRequestProperty); }
            set { this.SetValue(MinimumWidthRequestProperty, value); }
        }

        public double MinimumHeightRequest
        {
            get { return (double)this.GetValue(MinimumHeightRequestProperty); }
            set { this.SetValue(MinimumHeightRequestProperty, value); }
        }

        public double TranslationX
        {
            get { return (double)this.GetValue(TranslationXProperty); }
            set { this.SetValue(TranslationXProperty, value); }
        }

        public double TranslationY
        {
            get { return (double)this.GetValue(TranslationYProperty); }
            set { this.SetValue(TranslationYProperty, value); }
        }

        public double Rotation
        {
            get { return (double)this.GetValue(RotationProperty); }
            set { this.SetValue(RotationProperty, value); }
        }

        public double Scale
        {
            get { return (double)this.GetValue(ScaleProperty); }
            set { this.SetValue(ScaleProperty, value); }
        }

        public Style Style
        {
            get { return (Style)this.GetValue(StyleProperty); }
            set { this.SetValue(StyleProperty, value); }
        }

        public double X => (double)this.GetValue(XProperty);

        public double Y => (double)this.GetValue(YProperty);

        public double Width => (double)this.GetValue(WidthProperty);

        public double Height => (double)this.GetValue(HeightProperty);

        public bool IsFocused => (bool)this.GetValue(IsFocusedProperty);

        public Rectangle Bounds => new Rectangle(this.X, this.Y, this.Width, this.Height);

        public ResourceDictionary Resources
        {
            get { return this.resources ?? (this.resources = new ResourceDictionary()); }
            set { this.resources = value; }
        }

        public INavigation Navigation
        {
            get { return this.navigation ?? (this.navigation = new NavigationProxy(this)); }
        }

        /// <summary>
        /// BatchBegin and BatchCommit are empty here, so nothing is held back. In Xamarin.Forms
        /// they count nested batches and report when the outermost batch is committed.
        /// </summary>
        public void BatchBegin()
        {
        }

        public void BatchCommit()
        {
        }

        /// <summary>
        /// Places the element at the given bounds in its parent.
        /// </summary>
        public void Layout(Rectangle bounds)
        {
            var resized = bounds.Width != this.Width || bounds.Height != this.Height;
            this.SetValue(XPropertyKey, bounds.X);
            this.SetValue(YPropertyKey, bounds.Y);
            this.SetValue(WidthPropertyKey, bounds.Width);
            this.SetValue(HeightPropertyKey, bounds.Height);
            if (resized)
            {
                this.ArrangeChildren();
                this.OnSizeAllocated(bounds.Width, bounds.Height);
                this.SizeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This stub sets IsFocused itself and always returns true. Xamarin.Forms instead sends a
        /// focus request to the platform and returns false when nothing handles it.
        /// </summary>
        public bool Focus()
        {
            if (!this.IsFocused)
            {
                this.SetValue(IsFocusedPropertyKey, true);
                this.Focused?.Invoke(this, new FocusEventArgs(this, true));
            }

            return true;
        }

        /// <summary>
        /// This stub clears IsFocused itself. Xamarin.Forms instead sends an unfocus request to the
        /// platform.
        /// </summary>
        public void Unfocus()
        {
            if (this.IsFocused)
            {
                this.SetValue(IsFocusedPropertyKey, false);
                this.Unfocused?.Invoke(this, new FocusEventArgs(this, false));
            }
        }

        /// <summary>
        /// Changing IsVisible, WidthRequest or HeightRequest re-places the parent's children at
        /// once, as long as the parent already has a size. Xamarin.Forms instead invalidates the
        /// measure and leaves the new layout to its layout pass.
        /// </summary>
        internal static void ParentArrange(BindableObject bindable, object oldValue, object newValue)
        {
            ((bindable as Element)?.Parent as VisualElement)?.ArrangeIfSized();
        }

        /// <summary>
        /// Places the children again when this element already has its size.
        /// </summary>
        internal void ArrangeIfSized()
        {
            if (this.Width >= 0 && this.Height >= 0)
            {
                this.ArrangeChildren();
            }
        }

        /// <summary>
        /// Places the children in this element's size (plain rules, no measuring: requests, proportions and shares).
        /// </summary>
        internal virtual void ArrangeChildren()
        {
        }

        protected virtual void OnSizeAllocated(double width, double height)
        {
        }
    }

    /// <summary>
    /// Tells which element got or lost the focus.
    /// </summary>
    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused)
        {
            this.VisualElement = visualElement;
            this.IsFocused = isFocused;
        }

        public VisualElement VisualElement { get; }

        public bool IsFocused { get; }
    }

    /// <summary>
    /// A visual element placed by its parent, with its gesture recognizers.
    /// </summary>
    public class View : VisualElement
    {
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create("HorizontalOptions", typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create("VerticalOptions", typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);

        public View()
        {
            var gestures = new ObservableCollection<IGestureRecognizer>();
            // Added recognizers that are elements get this view as their Parent, but removed ones
            // keep it. Xamarin.Forms clears the parent of each recognizer removed from the
            // collection.
            gestures.CollectionChanged += (s, e) =>
            {
                foreach (var added in e.NewItems ?? new IGestureRecognizer[0])
                {
                    if (added is Element element)
                    {
                        element.Parent = this;
                    }
                }
            };
            this.GestureRecognizers = gestures;
        }

        public LayoutOptions HorizontalOptions
        {
            get { return (LayoutOptions)this.GetValue(HorizontalOptionsProperty); }
            set { this.SetValue(HorizontalOptionsProperty, value); }
        }

        public LayoutOptions VerticalOptions
        {
            get { return (LayoutOptions)this.GetValue(VerticalOptionsProperty); }
            set { this.SetValue(VerticalOptionsProperty, value); }
        }

        public IList<IGestureRecognizer> GestureRecognizers { get; }

        protected override void OnBindingContextChanged()
        {
            foreach (var gesture in this.GestureRecognizers)
            {
                if (gesture is BindableObject bindable)
                {
                    SetInheritedBindingContext(bindable, this.BindingContext);
                }
            }

            base.OnBindingContextChanged();
        }
    }
}

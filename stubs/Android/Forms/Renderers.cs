// Stand-in for the renderer bases of Xamarin.Forms.Platform.Android: a renderer is the native view group of a Forms element; it is told OnElementChanged when it gets its element and OnElementPropertyChanged on each property change, and it follows the element's bounds and visibility.
namespace Xamarin.Forms.Platform.Android
{
    using System;
    using System.ComponentModel;
    using AView = global::Android.Views.View;
    using ViewGroup = global::Android.Views.ViewGroup;

    /// <summary>
    /// The native side of a Forms element.
    /// </summary>
    public interface IVisualElementRenderer
    {
        event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        VisualElement Element { get; }

        /// <summary>The native view group that shows the element.</summary>
        ViewGroup ViewGroup { get; }

        void SetElement(VisualElement element);

        SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint);
    }

    /// <summary>
    /// The old and the new element of a renderer.
    /// </summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            this.OldElement = oldElement;
            this.NewElement = newElement;
        }

        public TElement OldElement { get; private set; }

        public TElement NewElement { get; private set; }
    }

    /// <summary>
    /// The old and the new element of a renderer, as visual elements.
    /// </summary>
    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement)
            : base(oldElement, newElement)
        {
        }
    }

    /// <summary>
    /// The base of the renderers: a frame layout that shows one Forms element.
    /// </summary>
    public abstract class VisualElementRenderer<TElement> : global::Android.Widget.FrameLayout, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer()
            : base(Forms.Context)
        {
        }

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element
        {
            get { return this.Element; }
        }

        public ViewGroup ViewGroup
        {
            get { return this; }
        }

        public void SetElement(VisualElement element)
        {
            var oldElement = this.Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= this.HandlePropertyChanged;
            }

            this.Element = (TElement)element;
            if (element != null)
            {
                element.PropertyChanged += this.HandlePropertyChanged;
                this.UpdateBackgroundColor();
                this.UpdateVisibility();
            }

            this.OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, this.Element));
            this.ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(oldElement, element));
        }

        public virtual SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            this.Measure(widthConstraint, heightConstraint);
            return new SizeRequest(new Size(this.MeasuredWidth, this.MeasuredHeight), new Size(0, 0));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        /// <summary>
        /// Only background colour, visibility, bounds and translation are followed here; opacity,
        /// rotation, scale, anchor and IsEnabled changes leave the native view as it is, while
        /// Xamarin.Forms applies them.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
            {
                this.UpdateBackgroundColor();
            }
            else if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                this.UpdateVisibility();
            }
            else if (e.PropertyName == VisualElement.XProperty.PropertyName || e.PropertyName == VisualElement.YProperty.PropertyName
                || e.PropertyName == VisualElement.WidthProperty.PropertyName || e.PropertyName == VisualElement.HeightProperty.PropertyName)
            {
                Platform.LayoutRenderer(this);
            }
            else if (e.PropertyName == VisualElement.TranslationXProperty.PropertyName || e.PropertyName == VisualElement.TranslationYProperty.PropertyName)
            {
                var density = this.Resources.DisplayMetrics.Density;
                this.TranslationX = (float)(this.Element.TranslationX * density);
                this.TranslationY = (float)(this.Element.TranslationY * density);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Element != null)
            {
                this.Element.PropertyChanged -= this.HandlePropertyChanged;
            }

            base.Dispose(disposing);
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnElementPropertyChanged(sender, e);
        }

        private void UpdateBackgroundColor()
        {
            if (!this.Element.BackgroundColor.IsDefault)
            {
                this.SetBackgroundColor(this.Element.BackgroundColor.ToAndroid());
            }
        }

        private void UpdateVisibility()
        {
            this.Visibility = this.Element.IsVisible ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Invisible;
        }
    }

    /// <summary>
    /// A renderer that shows its element through one native control filling it.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View
        where TNativeView : AView
    {
        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            if (this.Control != null)
            {
                this.RemoveView(this.Control);
            }

            this.Control = control;
            control.Layout(0, 0, this.Width, this.Height);
            this.AddView(control);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if (this.Control != null)
            {
                this.Control.Layout(0, 0, r - l, b - t);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Control != null)
            {
                this.Control.Dispose();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The renderer of elements without a renderer of their own (layouts and plain views).
    /// </summary>
    public class DefaultRenderer : VisualElementRenderer<VisualElement>
    {
    }

    /// <summary>
    /// Renders a page.
    /// </summary>
    public class PageRenderer : VisualElementRenderer<Page>
    {
    }

    /// <summary>
    /// Renders a navigation page (its current page is its child).
    /// </summary>
    public class NavigationRenderer : VisualElementRenderer<NavigationPage>
    {
    }

    /// <summary>
    /// Renders a frame.
    /// </summary>
    public class FrameRenderer : VisualElementRenderer<Frame>
    {
    }

    /// <summary>
    /// Renders a scroll view.
    /// </summary>
    public class ScrollViewRenderer : VisualElementRenderer<ScrollView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ScrollView> e)
        {
            base.OnElementChanged(e);
            // In Xamarin.Forms this renderer derives from the Android scroll view and offers
            // subclasses only the VisualElementChangedEventArgs overload; here the typed overload
            // forwards to it, and the frame layout underneath does not scroll.
            this.OnElementChanged(new VisualElementChangedEventArgs(e.OldElement, e.NewElement));
        }

        protected virtual void OnElementChanged(VisualElementChangedEventArgs e)
        {
        }
    }

    /// <summary>
    /// Renders a box view as a rectangle of its colour.
    /// </summary>
    public class BoxRenderer : VisualElementRenderer<BoxView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                this.SetBackgroundColor(e.NewElement.Color.ToAndroid());
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == BoxView.ColorProperty.PropertyName)
            {
                this.SetBackgroundColor(this.Element.Color.ToAndroid());
            }
        }
    }

    /// <summary>
    /// Renders a label as a text view.
    /// </summary>
    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (this.Control == null)
            {
                this.SetNativeControl(new global::Android.Widget.TextView(this.Context));
            }

            if (e.NewElement != null)
            {
                // Only the text is copied; font, text colour, alignment and formatted text, which
                // Xamarin.Forms applies, are ignored here.
                this.Control.Text = e.NewElement.Text;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Label.TextProperty.PropertyName)
            {
                this.Control.Text = this.Element.Text;
            }
        }
    }

    /// <summary>
    /// Renders a button; a click of the native button clicks the element.
    /// </summary>
    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            if (this.Control == null)
            {
                var button = new global::Android.Widget.Button(this.Context);
                button.Click += (sender, args) => this.Element?.SendClicked();
                this.SetNativeControl(button);
            }

            if (e.NewElement != null)
            {
                // Only the text follows the element here; text colour, font and image, which
                // Xamarin.Forms applies, are ignored.
                this.Control.Text = e.NewElement.Text;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Button.TextProperty.PropertyName)
            {
                this.Control.Text = this.Element.Text;
            }
        }
    }

    /// <summary>
    /// Renders an entry as an edit text.
    /// </summary>
    public class EntryRenderer : ViewRenderer<Entry, global::Android.Widget.EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (this.Control == null)
            {
                this.SetNativeControl(new global::Android.Widget.EditText(this.Context));
            }

            if (e.NewElement != null)
            {
                // Typing in the edit text does not write back to the entry's Text here, unlike
                // Xamarin.Forms, and the placeholder is set only at this point, not on later
                // changes.
                this.Control.Text = e.NewElement.Text;
                this.Control.Hint = e.NewElement.Placeholder;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Entry.TextProperty.PropertyName)
            {
                this.Control.Text = this.Element.Text;
            }
        }
    }

    /// <summary>
    /// Renders an editor as an edit text.
    /// </summary>
    public class EditorRenderer : ViewRenderer<Editor, global::Android.Widget.EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (this.Control == null)
            {
                this.SetNativeControl(new global::Android.Widget.EditText(this.Context));
            }

            if (e.NewElement != null)
            {
                // Typing in the edit text does not write back to the editor's Text here, unlike
                // Xamarin.Forms.
                this.Control.Text = e.NewElement.Text;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == Editor.TextProperty.PropertyName)
            {
                this.Control.Text = this.Element.Text;
            }
        }
    }

    /// <summary>
    /// Renders an image as an image view.
    /// </summary>
    public class ImageRenderer : ViewRenderer<Image, global::Android.Widget.ImageView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            if (this.Control == null)
            {
                // The image view never gets a picture here: the element's Source is not loaded,
                // unlike in Xamarin.Forms.
                this.SetNativeControl(new global::Android.Widget.ImageView(this.Context));
            }
        }
    }
}

/*
 * Three Android renderers that set the font of buttons, entries and labels from the app's assets.
 * Buttons and labels load the asset named by the element's FontFamily plus ".ttf" when FontFamily
 * is set, and otherwise use a default typeface loaded in the renderer's constructor. Entries
 * always use the default typeface and also copy the element's background color to the native view.
 */
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
	public class ButtonFontRenderer : ButtonRenderer 
	{
        private readonly Typeface defaultFont;

        public ButtonFontRenderer()
        {
            defaultFont = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Exo2-Medium.ttf");
        }


        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            var button = Control;
            if (Element != null && Element.FontFamily != null)
            {
                // A new typeface is created from the asset on each element change, and FontFamily
                // must match an asset file name without the extension: "Exo2-Medium" loads
                // "Exo2-Medium.ttf".
                var font = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, Element.FontFamily + ".ttf");
                button.Typeface = font;
            }
            else
            {
                button.Typeface = defaultFont;
            }
        }
    }

    public class EntryFontRenderer : EntryRenderer
	{
        private readonly Typeface defaultFont;

        public EntryFontRenderer()
        {
            defaultFont = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Exo2-Medium.ttf");
        }


        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            var textView = Control;
            // FontFamily is not read here, so every entry shows the default typeface.
            textView.Typeface = defaultFont;
            // NewElement is null when the renderer is detached, so the background is only copied
            // while an element is attached.
            if (e.NewElement != null)
                textView.SetBackgroundColor(e.NewElement.BackgroundColor.ToAndroid());
        }
    }

    public class LabelFontRenderer : LabelRenderer
    {
        private readonly Typeface defaultFont;

        public LabelFontRenderer()
        {
            defaultFont = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Exo2-Medium.ttf");
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);
            var textView = Control;
            // Same lookup as the button renderer: the FontFamily asset when one is set, otherwise
            // the default typeface.
            if (Element != null && Element.FontFamily != null)
            {
                var font = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, Element.FontFamily + ".ttf");
                textView.Typeface = font;
            }
            else
            {
                textView.Typeface = defaultFont;
            }
        }
    }
}

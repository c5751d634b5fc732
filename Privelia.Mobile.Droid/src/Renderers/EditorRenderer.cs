/*
 * Android editor renderer that gives every editor a font bundled in the app's assets.
 * ExtendedEditor elements supply their own text and background colors, and other editors get a
 * fixed dark grey text color. When an ExtendedEditor's border color changes to red, an error
 * drawable is shown at the end of the text field.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.Graphics.Drawables;
using Privelia.Mobile.Droid.Renderers;
using Privelia.Mobile.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{

    public class EditorRenderer : Xamarin.Forms.Platform.Android.EditorRenderer
    {
        private readonly Typeface defaultFont;

        public EditorRenderer()
        {
            // The typeface is loaded from the asset once per renderer instance and reused on every
            // element change.
            defaultFont = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "Exo2-Medium.ttf");
        }


        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            var editText = Control;
            editText.Typeface = defaultFont;

            // Only ExtendedEditor supplies colors; any other Editor gets the greydark color
            // resource and its background is left as it is.
            if (e.NewElement is ExtendedEditor)
            {
                editText.SetTextColor(((ExtendedEditor) e.NewElement).TextColor.ToAndroid());
                editText.SetBackgroundColor(((ExtendedEditor)e.NewElement).BackgroundColor.ToAndroid());
            }
            else
            {
                editText.SetTextColor(Resources.GetColor(Resource.Color.greydark));
            }
        }



        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == ExtendedEditor.BorderColorProperty.PropertyName)
            {
                var editText = sender as ExtendedEditor;
                if (editText != null)
                {
                    // Red is the only border color treated as an error: error.png goes in the end
                    // slot of the relative compound drawables, and any other color clears all four
                    // slots.
                    if (editText.BorderColor == Xamarin.Forms.Color.Red)
                        Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, ResourceManager.GetDrawable(Resources, "error.png"), null);
                    else
                        Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, null, null);
                }
            }


        }
    }
}

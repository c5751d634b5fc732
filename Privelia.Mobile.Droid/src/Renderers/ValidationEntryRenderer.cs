/*
 * Shows a ValidationEntry's validity on its native Android text field. The entry's background
 * colour is copied when it is attached, and each change of IsValid adds or removes an error icon.
 */
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using Resource = Privelia.Mobile.Droid.Resource;
using R = Android.Resource;

namespace Privelia.Mobile.Droid.Renderers
{
    public class ValidationEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                var control = Control;
                // Copies the Forms background colour onto the native control only at attach time.
                control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == Forms.Controls.ValidationEntry.IsValidProperty.PropertyName && sender is Forms.Controls.ValidationEntry)
            {
                if (!((Forms.Controls.ValidationEntry)sender).IsValid)
                {
                    // The third slot is the end side, so the icon appears after the text (on the
                    // right in left-to-right layouts). The null arguments clear any drawables in
                    // the other slots.
                    Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, this.Resources.GetDrawable("error.png"), null);
                }
                else
                {
                    Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, null, null);
                }
            }
        }
    }
}

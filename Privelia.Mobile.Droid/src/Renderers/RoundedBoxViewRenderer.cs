/*
 * Draws a RoundedBoxView as a GradientDrawable background whose two gradient stops are the same
 * color, which gives a flat fill with rounded corners. The drawable is created on first attach.
 * SetCornerRadius then updates its radius and color whenever the color, corner radius, width or
 * height changes.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.Graphics.Drawables;
using Privelia.Mobile.Droid.Renderers;
using Privelia.Mobile.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace Privelia.Mobile.Droid.Renderers 
{
    public class RoundedBoxViewRenderer : VisualElementRenderer<RoundedBoxView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<RoundedBoxView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement == null)
            {
                // Both stops use Element.Color, so the fill is a single flat color that
                // GradientDrawable can still round.
                SetBackgroundDrawable(new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[]
                    {
                        (int) Element.Color.ToAndroid(),
                        (int) Element.Color.ToAndroid()
                    }));
                SetCornerRadius();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == BoxView.ColorProperty.PropertyName
                || e.PropertyName == RoundedBoxView.CornerRadiusProperty.PropertyName
                || e.PropertyName == VisualElement.WidthProperty.PropertyName
            || e.PropertyName == VisualElement.HeightProperty.PropertyName)
            {
                SetCornerRadius();
            }
        }

        private void SetCornerRadius()
        {
            if (Element != null)
            {

                // The radius is doubled, then capped first by height and then by width:
                // CornerRadius 10 on a view 15 wide and 40 high gives 20, height leaves it at 20,
                // and width caps it to 15.
                var cornerRadius = Element.CornerRadius * 2;

                if (Element.Height < cornerRadius)
                {
                    cornerRadius = (float)Element.Height;
                }

                if (Element.Width < cornerRadius)
                {
                    cornerRadius = (float)Element.Width;
                }

                // The cast relies on the background set in OnElementChanged still being a
                // GradientDrawable.
                var cornerDrawable = (GradientDrawable)Background;
                cornerDrawable.SetCornerRadius(cornerRadius);
                cornerDrawable.SetColors(new[]
                    {
                        (int) Element.Color.ToAndroid(), (int) Element.Color.ToAndroid()
                    });
            }
            // Invalidate runs even when no element is attached, so a redraw is always requested.
            Invalidate();
        }
    }
}

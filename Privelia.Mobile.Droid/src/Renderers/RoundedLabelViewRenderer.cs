/*
 * Renders a label with a filled, rounded background. The measured width is increased by 6. The
 * background is a GradientDrawable filled with the label's background color, and its corner radius
 * and fill are recomputed when the radius, size, minimum size requests or background color change.
 * Rounding is applied only when the element is a RoundedLabel.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.Graphics.Drawables;
using Privelia.Mobile.Droid.Renderers;
using Privelia.Mobile.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Drawable = Android.Graphics.Drawables.Drawable;
using Label = Xamarin.Forms.Label;
using View = Android.Views.View;

namespace Privelia.Mobile.Droid.Renderers
{
	public class RoundedLabelViewRenderer : LabelRenderer
	{
        public override SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            SizeRequest sizeRequest = base.GetDesiredSize(widthConstraint, heightConstraint);

            // Adds 6 to both the requested and minimum widths and passes heights through
            // unchanged: a request of 40 by 20 becomes 46 by 20.
            return new SizeRequest(new Size(sizeRequest.Request.Width + 6, sizeRequest.Request.Height),
                new Size(sizeRequest.Minimum.Width + 6, sizeRequest.Minimum.Height));
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only property names are compared, so this matches any element property whose name
            // equals the RoundedBoxView corner radius name.
            if (e.PropertyName == RoundedBoxView.CornerRadiusProperty.PropertyName
                || e.PropertyName == VisualElement.WidthProperty.PropertyName
                || e.PropertyName == VisualElement.MinimumWidthRequestProperty.PropertyName
                || e.PropertyName == VisualElement.MinimumHeightRequestProperty.PropertyName
                || e.PropertyName == VisualElement.HeightProperty.PropertyName
                || e.PropertyName == VisualElement.HeightProperty.PropertyName
				|| e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
            {
                SetCornerRadius();
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
            base.OnElementChanged(e);
            // The drawable is created only on first attach, with both gradient stops set to the
            // element's background color.
            if (e.NewElement != null && e.OldElement == null)
            {
                SetBackgroundDrawable(new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[]
                    {
                        (int) Element.BackgroundColor.ToAndroid(),
                        (int) Element.BackgroundColor.ToAndroid()
                    }));
                SetCornerRadius();
            } 
		}

        private void SetCornerRadius()
        {
            var label = Element as RoundedLabel;
            if (label != null)
            {

                // The radius is doubled, then capped by height and width: CornerRadius 8 on a
                // label 12 high gives 16, which height caps to 12.
                var cornerRadius = label.CornerRadius * 2;

                if (Element.Height < cornerRadius)
                {
                    cornerRadius = (float)Element.Height;
                }

                if (Element.Width < cornerRadius)
                {
                    cornerRadius = (float)Element.Width;
                }

				// A plain ColorDrawable background is replaced with a GradientDrawable of the same
				// color, so that the cast below can set a corner radius.
				if (Background is ColorDrawable)
				{
					var defaultDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[]
					{
						(int) ((ColorDrawable)Background).Color,
						(int) ((ColorDrawable)Background).Color
					});
					SetBackgroundDrawable(defaultDrawable);
				}
				// After the radius is set, the fill is reset to the element's background color,
				// which replaces any color copied from a ColorDrawable.
				var cornerDrawable = (GradientDrawable) Background;
                cornerDrawable.SetCornerRadius(cornerRadius);
                cornerDrawable.SetColors(new[]
                    {
                        (int) Element.BackgroundColor.ToAndroid(), (int) Element.BackgroundColor.ToAndroid()
                    });
            }
            // Invalidate runs even when the element is not a RoundedLabel, so a redraw is always
            // requested.
            Invalidate();
        }
    }
}

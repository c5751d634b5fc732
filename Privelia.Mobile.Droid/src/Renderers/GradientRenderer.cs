/*
 * Three renderers that paint the gradient drawable resource as the background of a scroll view, a
 * frame and a content page.
 */
using Android.Graphics.Drawables;
using Privelia.Mobile.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
    public class GradientScrollViewRenderer : ScrollViewRenderer
    {
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
            // The background is set once, when the first element is attached.
            if (e.OldElement == null)
            {                    
                this.SetBackgroundResource(Resource.Drawable.gradient);
            }
        }

    }

    public class GradientFrameRenderer : FrameRenderer
    {
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // The gradient is reapplied on every layout pass, before the base layout runs, rather
            // than once on attach.
            this.SetBackgroundResource(Resource.Drawable.gradient);
            base.OnLayout(changed, l, t, r, b);
        }

    }
    public class GradientContentPageRenderer : PageRenderer
    {
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            this.SetBackgroundResource(Resource.Drawable.gradient);
            base.OnLayout(changed, l, t, r, b);
        }
    }
}

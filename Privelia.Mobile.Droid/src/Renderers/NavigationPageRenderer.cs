/*
 * Navigation page renderer that sets the page background to the app's DefaultColor resource and a
 * transparent action bar icon. Both are applied on element change and again before every draw.
 */
using Android.App;
using Android.Graphics;
using Privelia.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Privelia.Mobile.Droid.Renderers
{
    public class NavigationPageRenderer : Xamarin.Forms.Platform.Android.NavigationRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<NavigationPage> e)
        {
            base.OnElementChanged(e);
            SetBackgroundAndIcon();
        }

        private void SetBackgroundAndIcon()
        {
            // The resource lookup and cast are unchecked, so DefaultColor must exist and hold a
            // Color.
            SetBackgroundColor(((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["DefaultColor"]).ToAndroid());

            // Assumes the context is an Activity that has an action bar.
            ActionBar actionBar = ((Activity)Context).ActionBar;
            actionBar.SetIcon(Resource.Color.transparent);
        }

        protected override void OnDraw(Canvas canvas)
        {
            SetBackgroundAndIcon();
            base.OnDraw(canvas);
        }
    }
}

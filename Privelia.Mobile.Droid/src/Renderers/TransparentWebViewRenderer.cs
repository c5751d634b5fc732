/*
 * Makes the native web view of a HybridWebView transparent when the first element is attached, so
 * content behind it shows through.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XLabs.Forms.Controls;

namespace Privelia.Mobile.Droid.Renderers 
{ 
    public class TransparentWebViewRenderer : HybridWebViewRenderer 
    { 
        protected override void OnElementChanged(ElementChangedEventArgs<HybridWebView> e) 
        { 
            base.OnElementChanged(e); 
            if (e.OldElement == null) 
            { 
                Control.SetBackgroundColor(Color.Transparent.ToAndroid()); 
            } 
        } 
    } 
}

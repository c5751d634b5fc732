// Stand-in for XLabs.Forms.Controls.HybridWebViewRenderer (Android): shows a HybridWebView in a native web view.
namespace XLabs.Forms.Controls
{
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    /// <summary>
    /// Renders a hybrid web view as a web view showing its HTML.
    /// </summary>
    public class HybridWebViewRenderer : ViewRenderer<HybridWebView, global::Android.Webkit.WebView>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<HybridWebView> e)
        {
            base.OnElementChanged(e);
            if (this.Control == null)
            {
                this.SetNativeControl(new global::Android.Webkit.WebView(this.Context));
            }

            var html = e.NewElement?.Source as HtmlWebViewSource;
            if (html != null)
            {
                this.Control.LoadDataWithBaseURL(html.BaseUrl, html.Html, "text/html", "UTF-8", null);
            }
        }
    }
}

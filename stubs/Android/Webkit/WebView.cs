// Stand-in for Android.Webkit.WebView: keeps the HTML it is given and its background.
namespace Android.Webkit
{
    using Android.Content;
    using Android.Views;

    /// <summary>
    /// A view that shows web content.
    /// </summary>
    public class WebView : ViewGroup
    {
        public WebView(Context context)
            : base(context)
        {
        }

        /// <summary>The HTML last loaded.</summary>
        public string Html { get; private set; }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            this.Html = data;
        }
    }
}

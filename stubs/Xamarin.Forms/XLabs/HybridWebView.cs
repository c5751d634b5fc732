// Stand-in for XLabs.Forms.Controls.HybridWebView: a web view whose page can call back into the app by name.
namespace XLabs.Forms.Controls
{
    using System;
    using System.Collections.Generic;
    using Xamarin.Forms;

    /// <summary>
    /// A web view whose page can call back into the app by name.
    /// </summary>
    public class HybridWebView : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(WebViewSource), typeof(HybridWebView), null);
        public static readonly BindableProperty UriProperty = BindableProperty.Create("Uri", typeof(Uri), typeof(HybridWebView), null);

        private readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();

        public WebViewSource Source
        {
            get { return (WebViewSource)this.GetValue(SourceProperty); }
            set { this.SetValue(SourceProperty, value); }
        }

        public Uri Uri
        {
            get { return (Uri)this.GetValue(UriProperty); }
            set { this.SetValue(UriProperty, value); }
        }

        public void RegisterCallback(string name, Action<string> action)
        {
            this.callbacks[name] = action;
        }

        public bool RemoveCallback(string name)
        {
            return this.callbacks.Remove(name);
        }

        /// <summary>
        /// Finds the callback registered under a name, as the page's script calls it.
        /// </summary>
        public bool TryGetAction(string name, out Action<string> action)
        {
            return this.callbacks.TryGetValue(name, out action);
        }
    }
}

// Stand-in for Android.Net.Uri: a parsed URI string (absolute URL or local file path).
namespace Android.Net
{
    /// <summary>
    /// An immutable URI reference.
    /// </summary>
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        /// <summary>The scheme ("http", "file", ...), or null for a plain path.</summary>
        public string Scheme
        {
            get
            {
                var colon = this.text.IndexOf(':');
                return colon > 1 ? this.text.Substring(0, colon) : null;
            }
        }

        /// <summary>The path part: the file path for a file URI or a plain path.</summary>
        public string Path
        {
            get
            {
                if (this.Scheme == null)
                {
                    return this.text;
                }

                return new System.Uri(this.text).LocalPath;
            }
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}

// Stand-in for Android.Content.Context, Intent and DialogClickEventArgs: the app's package, resources and files.
namespace Android.Content
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Android.Content.PM;
    using Android.Content.Res;

    /// <summary>
    /// The app's environment: package, resources, assets and private files.
    /// The package name and version come from the app's AndroidManifest.xml (embedded in its assembly).
    /// </summary>
    public class Context : Java.Lang.Object
    {
        private XElement manifest;

        public virtual AssetManager Assets
        {
            get { return new AssetManager(); }
        }

        public virtual Resources Resources
        {
            get { return Resources.System; }
        }

        public virtual string PackageName
        {
            get { return (string)this.Manifest.Attribute("package") ?? this.GetType().Assembly.GetName().Name; }
        }

        public virtual PackageManager PackageManager
        {
            get { return new PackageManager(this); }
        }

        internal XElement Manifest
        {
            get
            {
                if (this.manifest == null)
                {
                    var assembly = this.GetType().Assembly;
                    var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("AndroidManifest.xml", StringComparison.Ordinal));
                    if (name == null)
                    {
                        this.manifest = new XElement("manifest");
                    }
                    else
                    {
                        using (var stream = assembly.GetManifestResourceStream(name))
                        {
                            this.manifest = XElement.Load(stream);
                        }
                    }
                }

                return this.manifest;
            }
        }
    }

    /// <summary>
    /// A request to another activity, and the data of its result.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
    }

    /// <summary>
    /// The arguments of a dialog button click.
    /// </summary>
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            this.Which = which;
        }

        /// <summary>The button clicked.</summary>
        public int Which { get; private set; }
    }
}

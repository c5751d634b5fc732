// Stand-in for Android.Content.PM (PackageManager, PackageInfo, ScreenOrientation): the app's own package only.
namespace Android.Content.PM
{
    using System;
    using System.Linq;

    /// <summary>
    /// What to include in a <see cref="PackageInfo"/>.
    /// </summary>
    [Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    /// <summary>
    /// Screen orientations an activity asks for.
    /// </summary>
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    /// <summary>
    /// Facts about an installed package.
    /// </summary>
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }
    }

    /// <summary>
    /// Answers about installed packages; only the app itself is installed.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        private readonly Context context;

        internal PackageManager(Context context)
        {
            this.context = context;
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != this.context.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            var version = this.context.Manifest.Attributes().FirstOrDefault(a => a.Name.LocalName == "versionName");
            return new PackageInfo { PackageName = packageName, VersionName = version == null ? "1.0" : version.Value };
        }

        /// <summary>
        /// Thrown for a package that is not installed.
        /// </summary>
        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name)
                : base(name)
            {
            }
        }
    }
}

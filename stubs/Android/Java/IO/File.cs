// Stand-in for Java.IO.File: java.io.File, passed along to Java only.
namespace Java.IO
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java file path.
    /// </summary>
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        /// <summary>
        /// Makes the peer of a Java file path.
        /// </summary>
        public File(string pathname)
        {
        }

        protected File(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}

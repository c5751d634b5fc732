// Stand-in for Java.Lang.Class: java.lang.Class, passed along to Java only.
namespace Java.Lang
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java class object.
    /// </summary>
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        internal Class(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}

// Stand-in for Java.Lang.StringBuilder: java.lang.StringBuilder, passed along to Java only.
namespace Java.Lang
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java string builder.
    /// </summary>
    [Register("java/lang/StringBuilder", DoNotGenerateAcw = true)]
    public sealed class StringBuilder : Object
    {
        public StringBuilder()
        {
        }

        internal StringBuilder(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}

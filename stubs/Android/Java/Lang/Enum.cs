// Stand-in for Java.Lang.Enum: the base of bound Java enums.
namespace Java.Lang
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// The base of bound Java enum types.
    /// </summary>
    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}

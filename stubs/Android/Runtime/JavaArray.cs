// Stand-in for Android.Runtime.JavaArray<T>: Java array references marshalled as managed lists.
namespace Android.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Marshals Java array references to and from <see cref="IList{T}"/>.
    /// </summary>
    public static class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.GetValue(handle, transfer) as IList<T>;
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : JNIEnv.NewLocalRef(items.ToArray());
        }
    }
}

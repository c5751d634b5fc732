// Stand-in for Android.Runtime.JavaList and JavaList<T>: java.util.List references marshalled as managed lists.
namespace Android.Runtime
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Marshals java.util.List references to and from <see cref="IList"/>.
    /// </summary>
    public static class JavaList
    {
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.GetValue(handle, transfer) as IList;
        }

        public static IntPtr ToLocalJniHandle(IList items)
        {
            return items == null ? IntPtr.Zero : JNIEnv.NewLocalRef(new ArrayList(items));
        }
    }

    /// <summary>
    /// Marshals java.util.List references to and from <see cref="IList{T}"/>.
    /// </summary>
    public static class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.GetValue(handle, transfer) as IList<T>;
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : JNIEnv.NewLocalRef(new List<T>(items));
        }
    }
}

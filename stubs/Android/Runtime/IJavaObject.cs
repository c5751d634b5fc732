// Stand-in for Android.Runtime.IJavaObject: a managed object that stands for a Java object.
namespace Android.Runtime
{
    using System;

    /// <summary>
    /// A managed peer of a Java object.
    /// </summary>
    public interface IJavaObject : IDisposable
    {
        /// <summary>The JNI reference of the Java object.</summary>
        IntPtr Handle { get; }
    }
}

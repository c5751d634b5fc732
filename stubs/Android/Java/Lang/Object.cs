// Stand-in for Java.Lang.Object: a managed peer holding a JNI handle handed out by the JNIEnv stand-in.
namespace Java.Lang
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// The base of every bound Java class.
    /// </summary>
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject
    {
        internal static IntPtr java_class_handle;

        private IntPtr handle;

        public Object()
        {
            this.SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
            {
                this.SetHandle(handle, transfer);
            }
        }

        /// <summary>The JNI reference of the Java object; zero once disposed.</summary>
        public IntPtr Handle
        {
            get { return this.handle; }
        }

        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("java/lang/Object", ref java_class_handle); }
        }

        /// <summary>The Java class whose methods are called non-virtually for this managed type.</summary>
        protected virtual IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>The managed type that binds <see cref="ThresholdClass"/>.</summary>
        protected virtual Type ThresholdType
        {
            get { return typeof(Object); }
        }

        /// <summary>
        /// Returns the managed peer of a JNI reference, creating one when the reference has none yet.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T)JNIEnv.GetPeer(handle, transfer, typeof(T));
        }

        /// <summary>
        /// Returns the managed peer of a JNI reference handed to a native callback.
        /// </summary>
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        /// <summary>
        /// Whether both peers stand for the same Java object.
        /// </summary>
        public virtual bool Equals(Object obj)
        {
            return ReferenceEquals(this, obj) || (obj != null && this.handle != IntPtr.Zero && this.handle == obj.handle);
        }

        public void Dispose()
        {
            this.Dispose(true);
            JNIEnv.RemovePeer(this.handle);
            this.handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Binds this peer to a JNI reference.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            this.handle = value;
            JNIEnv.AddPeer(value, this);
        }
    }
}

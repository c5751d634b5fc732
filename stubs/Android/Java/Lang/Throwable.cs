// Stand-in for Java.Lang.Throwable: a managed exception that is also the peer of a Java throwable.
namespace Java.Lang
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// The base of every bound Java exception.
    /// </summary>
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        private IntPtr handle;

        public Throwable()
        {
            this.SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Throwable(string message)
            : base(message)
        {
            this.SetHandle(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
            {
                this.SetHandle(handle, transfer);
            }
        }

        /// <summary>The JNI reference of the Java throwable; zero once disposed.</summary>
        public IntPtr Handle
        {
            get { return this.handle; }
        }

        public void Dispose()
        {
            JNIEnv.RemovePeer(this.handle);
            this.handle = IntPtr.Zero;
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

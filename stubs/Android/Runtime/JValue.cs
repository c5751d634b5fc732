// Stand-in for Android.Runtime.JValue: one JNI call argument (a jvalue union).
namespace Android.Runtime
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One argument of a JNI call.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)]
        private long j;

        [FieldOffset(0)]
        private double d;

        [FieldOffset(0)]
        private IntPtr l;

        public JValue(sbyte value)
        {
            this.j = value;
        }

        public JValue(int value)
        {
            this.j = value;
        }

        public JValue(long value)
        {
            this.j = value;
        }

        /// <summary>
        /// Without Xamarin.Android's float overload, a float lands here and is stored as a double.
        /// </summary>
        public JValue(double value)
        {
            this.d = value;
        }

        public JValue(IntPtr value)
        {
            this.l = value;
        }

        public JValue(IJavaObject value)
        {
            this.l = value == null ? IntPtr.Zero : value.Handle;
        }
    }
}

/*
 * Lets .NET code create a Java TrackEntry from a byte array through JNI; all other behavior comes
 * from the MasterElement base. The constructor copies the managed array into a new Java array,
 * runs the Java constructor, then copies the Java array back into the managed one.
 */
using System;
using Android.Runtime;

namespace JCodec.Containers.Mkv.Elements {
    // Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='TrackEntry']"
    public partial class TrackEntry : global::JCodec.Containers.Mkv.Ebml.MasterElement {

        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                // Resolves the Java class once and then returns the cached handle.
                return JNIEnv.FindClass ("org/jcodec/containers/mkv/elements/TrackEntry", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (TrackEntry); }
        }

        protected TrackEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static IntPtr id_ctor_arrayB;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='TrackEntry']/constructor[@name='TrackEntry' and count(parameter)=1 and parameter[1][@type='byte[]']]"
        [Register (".ctor", "([B)V", "")]
        public unsafe TrackEntry (byte[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Already bound to an existing Java object, so no new one is created.
            if (Handle != IntPtr.Zero)
                return;

            // Copies p0 into a new Java byte array held as a local reference.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // A managed subclass is created through its own Java class rather than
                // TrackEntry's constructor ID.
                if (GetType () != typeof (TrackEntry)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "([B)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "([B)V", __args);
                    // Returning inside try still runs the finally block, so the copy-back and
                    // release happen on this path too.
                    return;
                }

                if (id_ctor_arrayB == IntPtr.Zero)
                    id_ctor_arrayB = JNIEnv.GetMethodID (class_ref, "<init>", "([B)V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayB, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayB, __args);
            } finally {
                if (p0 != null) {
                    // Brings any changes the Java constructor made to the array back into p0; when
                    // p0 is null both this and the release are skipped.
                    JNIEnv.CopyArray (native_p0, p0);
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }
        }

    }
}

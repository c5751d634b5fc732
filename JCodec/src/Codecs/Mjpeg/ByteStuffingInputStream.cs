/*
 * Wraps a Java FilterInputStream subclass built on top of a PushbackInputStream. Only construction
 * is bound here, so reading goes through the members inherited from FilterInputStream. As in the
 * other wrappers, the class handle and constructor ID are looked up once and cached in static
 * fields.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.IO;

namespace JCodec.Codecs.Mjpeg
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='ByteStuffingInputStream']"
	public partial class ByteStuffingInputStream : global::Java.IO.FilterInputStream {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/codecs/mjpeg/ByteStuffingInputStream", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ByteStuffingInputStream); }
		}

		protected ByteStuffingInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_io_PushbackInputStream_;
		[Register (".ctor", "(Ljava/io/PushbackInputStream;)V", "")]
		public unsafe ByteStuffingInputStream (global::Java.IO.PushbackInputStream p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when this peer is being bound to a Java object that already exists.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A managed subclass is built from its own type; otherwise the cached constructor ID
			// is used. On both paths the handle is set before the Java constructor runs.
			if (GetType () != typeof (ByteStuffingInputStream)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/io/PushbackInputStream;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/io/PushbackInputStream;)V", __args);
				return;
			}

			if (id_ctor_Ljava_io_PushbackInputStream_ == IntPtr.Zero)
				id_ctor_Ljava_io_PushbackInputStream_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/PushbackInputStream;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_PushbackInputStream_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_PushbackInputStream_, __args);
		}
	}
}

/*
 * Forwards the writing and parsing of a box to the Java class of the same name over JNI. On first
 * use, each method looks up its Java method ID and caches it in a static field. It then packs the
 * buffer into a one-slot argument array on the stack and makes a virtual or non-virtual call,
 * depending on the runtime type.
 */
using System;
using Android.Runtime;

namespace JCodec.Containers.Mp4.Boxes {

	public partial class FullBox {

		/// <summary>
		/// Cached Java class reference for this class. It hides the base field, so this class and
		/// its base each keep their own handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/containers/mp4/boxes/FullBox", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FullBox); }
		}

		protected FullBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_doWrite_Ljava_nio_ByteBuffer_;
		[Register ("doWrite", "(Ljava/nio/ByteBuffer;)V", "GetDoWrite_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void DoWrite (global::Java.Nio.ByteBuffer p0)
		{
			// A zero ID means the method has not been looked up yet. After the first call, the ID
			// stays cached for every instance.
			if (id_doWrite_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_doWrite_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "doWrite", "(Ljava/nio/ByteBuffer;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// For an exact FullBox, normal virtual dispatch is used. For a derived managed type,
			// FullBox's own Java method is called non-virtually, so the call does not dispatch
			// into a subclass override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_doWrite_Ljava_nio_ByteBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doWrite", "(Ljava/nio/ByteBuffer;)V"), __args);
		}

		static IntPtr id_parse_Ljava_nio_ByteBuffer_;
		[Register ("parse", "(Ljava/nio/ByteBuffer;)V", "GetParse_Ljava_nio_ByteBuffer_Handler")]
		public override unsafe void Parse (global::Java.Nio.ByteBuffer p0)
		{
			if (id_parse_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_parse_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/nio/ByteBuffer;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_parse_Ljava_nio_ByteBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/nio/ByteBuffer;)V"), __args);
		}
	}
}

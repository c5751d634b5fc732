/*
 * Wraps a Java object whose calcPOC takes a slice header and a NAL unit and returns an int; all of
 * the work happens on the Java side through JNI. The class handle and method IDs are looked up
 * once and kept in static fields that every instance shares. Construction, the managed-to-Java
 * call in CalcPOC and the Java-to-managed callback n_CalcPOC follow the same pattern as the other
 * wrapper classes.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace JCodec.Codecs.H264
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='POCManager']"
	public partial class POCManager : global::Java.Lang.Object {

		/// <summary>
		/// Filled by FindClass on first access and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/codecs/h264/POCManager", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (POCManager); }
		}

		protected POCManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public POCManager ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when this peer is being bound to a Java object that already
			// exists.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created from its own type, so the matching Java class is built
			// and the cached id_ctor is left unused.
			if (GetType () != typeof (POCManager)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		static Delegate cb_calcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_;
		/// <summary>
		/// Entry point for Java calls into a managed CalcPOC override. Both arguments are looked up
		/// as wrappers without taking ownership, and the int result is passed straight back.
		/// </summary>
		static int n_CalcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			POCManager __this = global::Java.Lang.Object.GetObject<POCManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Codecs.H264.IO.Model.SliceHeader p0 = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.H264.IO.Model.SliceHeader> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Codecs.H264.IO.Model.NALUnit p1 = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.H264.IO.Model.NALUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CalcPOC (p0, p1);
			return __ret;
		}

		static IntPtr id_calcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='POCManager']/method[@name='calcPOC' and count(parameter)=2 and parameter[1][@type='org.jcodec.codecs.h264.io.model.SliceHeader'] and parameter[2][@type='org.jcodec.codecs.h264.io.model.NALUnit']]"
		[Register ("calcPOC", "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;Lorg/jcodec/codecs/h264/io/model/NALUnit;)I", "GetCalcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_Handler")]
		public virtual unsafe int CalcPOC (global::JCodec.Codecs.H264.IO.Model.SliceHeader p0, global::JCodec.Codecs.H264.IO.Model.NALUnit p1)
		{
			if (id_calcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_ == IntPtr.Zero)
				id_calcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_ = JNIEnv.GetMethodID (class_ref, "calcPOC", "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;Lorg/jcodec/codecs/h264/io/model/NALUnit;)I");

			// Two arguments in the order of the signature: the slice header first, then the NAL
			// unit, each passed as its JNI reference.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);

			int __ret;
			// A subclass gets a nonvirtual call to the Java calcPOC, with the method ID looked up
			// on each call. A managed override that calls base therefore does not loop back into
			// itself.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallIntMethod (Handle, id_calcPOC_Lorg_jcodec_codecs_h264_io_model_SliceHeader_Lorg_jcodec_codecs_h264_io_model_NALUnit_, __args);
			else
				__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "calcPOC", "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;Lorg/jcodec/codecs/h264/io/model/NALUnit;)I"), __args);
			return __ret;
		}
	}
}

/*
 * Exposes the Java class org.jcodec.codecs.h264.decode.Prediction to .NET through JNI. A managed
 * peer holds a handle to a Java object. The constructor builds that Java object from a
 * SliceHeader, and MergePrediction passes its thirteen arguments on to the Java method.
 * n_MergePrediction is the reverse path, letting Java calls reach a managed override. The class
 * handle, constructor ID, method ID and callback delegate are looked up once and kept in static
 * fields shared by every instance. Array arguments are copied into Java arrays before each call
 * and copied back afterwards.
 */
using System;

using Android.Runtime;
using Java.Interop;

using IOModel = JCodec.Codecs.H264.IO.Model;

namespace JCodec.Codecs.H264.Decode {
	public partial class Prediction : global::Java.Lang.Object {
		/// <summary>
		/// Cache for the Java class reference; class_ref fills it on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The cache field is passed by reference so the lookup result is stored there for
				// later reads.
				return JNIEnv.FindClass ("org/jcodec/codecs/h264/decode/Prediction", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared with GetType() in MergePrediction to choose between virtual and nonvirtual
		/// dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Prediction); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this peer takes ownership of it.
		/// </summary>
		protected Prediction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lorg_jcodec_codecs_h264_io_model_SliceHeader_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='Prediction']/constructor[@name='Prediction' and count(parameter)=1 and parameter[1][@type='org.jcodec.codecs.h264.io.model.SliceHeader']]"
		[Register (".ctor", "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;)V", "")]
		public unsafe Prediction (IOModel.SliceHeader p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a handle is already attached, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass needs its own Java type constructed, so creation goes by
				// GetType() instead of the cached constructor ID.
				if (GetType () != typeof (Prediction)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;)V", __args);
					return;
				}

				// The constructor ID is looked up once and reused by every later construction of
				// Prediction itself.
				if (id_ctor_Lorg_jcodec_codecs_h264_io_model_SliceHeader_ == IntPtr.Zero)
					id_ctor_Lorg_jcodec_codecs_h264_io_model_SliceHeader_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/codecs/h264/io/model/SliceHeader;)V");
				// TransferLocalRef hands ownership of the new local reference to this peer.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_codecs_h264_io_model_SliceHeader_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_codecs_h264_io_model_SliceHeader_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the callback delegate once built, so it is created only once.
		/// </summary>
		static Delegate cb_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on MergePrediction; builds the callback delegate on the
		/// first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetMergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_Handler ()
		{
			if (cb_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_ == null)
				cb_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, IntPtr, int, IntPtr, IntPtr, int, int, int, int, IntPtr, IntPtr, IntPtr>) n_MergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_);
			return cb_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_;
		}

		/// <summary>
		/// Entry point when Java calls mergePrediction on an object backed by a managed subclass.
		/// Each JNI handle is turned into a managed object or array without taking ownership. The
		/// call then goes through the virtual MergePrediction so an override runs, and the arrays
		/// are copied back so the Java caller sees any writes.
		/// </summary>
		static void n_MergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2, int p3, IntPtr native_p4, IntPtr native_p5, int p6, int p7, int p8, int p9, IntPtr native_p10, IntPtr native_p11, IntPtr native_p12)
		{
			Prediction __this = global::Java.Lang.Object.GetObject<Prediction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Codecs.H264.H264Const.PartPred p2 = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.H264.H264Const.PartPred> (native_p2, JniHandleOwnership.DoNotTransfer);
			int[] p4 = (int[]) JNIEnv.GetArray (native_p4, JniHandleOwnership.DoNotTransfer, typeof (int));
			int[] p5 = (int[]) JNIEnv.GetArray (native_p5, JniHandleOwnership.DoNotTransfer, typeof (int));
			int[] p10 = (int[]) JNIEnv.GetArray (native_p10, JniHandleOwnership.DoNotTransfer, typeof (int));
			global::JCodec.Codecs.H264.IO.Model.Frame[][] p11 = (global::JCodec.Codecs.H264.IO.Model.Frame[][]) JNIEnv.GetArray (native_p11, JniHandleOwnership.DoNotTransfer, typeof (global::JCodec.Codecs.H264.IO.Model.Frame[]));
			global::JCodec.Codecs.H264.IO.Model.Frame p12 = global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.Frame> (native_p12, JniHandleOwnership.DoNotTransfer);
			__this.MergePrediction (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12);
			// Null arrays have nothing to copy back, so each copy is guarded.
			if (p4 != null)
				JNIEnv.CopyArray (p4, native_p4);
			if (p5 != null)
				JNIEnv.CopyArray (p5, native_p5);
			if (p10 != null)
				JNIEnv.CopyArray (p10, native_p10);
			if (p11 != null)
				JNIEnv.CopyArray<global::JCodec.Codecs.H264.IO.Model.Frame[]> (p11, native_p11);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache, filled on the first call to MergePrediction.
		/// </summary>
		static IntPtr id_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_;
		/// <summary>
		/// The signature order is int, int, PartPred, int, int[], int[], four ints, int[],
		/// Frame[][], Frame, and the return type is void; the parameters p0 to p12 follow it one to
		/// one.
		/// </summary>
		[Register ("mergePrediction", "(IILorg/jcodec/codecs/h264/H264Const$PartPred;I[I[IIIII[I[[Lorg/jcodec/codecs/h264/io/model/Frame;Lorg/jcodec/codecs/h264/io/model/Frame;)V", "GetMergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_Handler")]
		public virtual unsafe void MergePrediction (int p0, int p1, global::JCodec.Codecs.H264.H264Const.PartPred p2, int p3, int[] p4, int[] p5, int p6, int p7, int p8, int p9, int[] p10, global::JCodec.Codecs.H264.IO.Model.Frame[][] p11, global::JCodec.Codecs.H264.IO.Model.Frame p12)
		{
			if (id_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_ == IntPtr.Zero)
				id_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_ = JNIEnv.GetMethodID (class_ref, "mergePrediction", "(IILorg/jcodec/codecs/h264/H264Const$PartPred;I[I[IIIII[I[[Lorg/jcodec/codecs/h264/io/model/Frame;Lorg/jcodec/codecs/h264/io/model/Frame;)V");
			// Each managed array is copied into a new Java array, because JNI can only pass Java
			// references.
			IntPtr native_p4 = JNIEnv.NewArray (p4);
			IntPtr native_p5 = JNIEnv.NewArray (p5);
			IntPtr native_p10 = JNIEnv.NewArray (p10);
			IntPtr native_p11 = JNIEnv.NewArray<global::JCodec.Codecs.H264.IO.Model.Frame[]> (p11);
			try {
				// The thirteen slots match the signature in order, with the four arrays replaced
				// by their Java handles.
				JValue* __args = stackalloc JValue [13];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (native_p5);
				__args [6] = new JValue (p6);
				__args [7] = new JValue (p7);
				__args [8] = new JValue (p8);
				__args [9] = new JValue (p9);
				__args [10] = new JValue (native_p10);
				__args [11] = new JValue (native_p11);
				__args [12] = new JValue (p12);
				// When the runtime type is Prediction itself, a normal virtual call is made. For a
				// subclass that calls base, a nonvirtual call to the Java implementation is
				// needed; a virtual call would come back through n_MergePrediction into the
				// override and recurse.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_mergePrediction_IILorg_jcodec_codecs_h264_H264Const_PartPred_IarrayIarrayIIIIIarrayIarrayarrayLorg_jcodec_codecs_h264_io_model_Frame_Lorg_jcodec_codecs_h264_io_model_Frame_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "mergePrediction", "(IILorg/jcodec/codecs/h264/H264Const$PartPred;I[I[IIIII[I[[Lorg/jcodec/codecs/h264/io/model/Frame;Lorg/jcodec/codecs/h264/io/model/Frame;)V"), __args);
			} finally {
				// Done in finally so results are copied back and local references freed even when
				// the Java call throws. Freeing keeps repeated calls from filling the JNI local
				// reference table.
				if (p4 != null) {
					JNIEnv.CopyArray (native_p4, p4);
					JNIEnv.DeleteLocalRef (native_p4);
				}
				if (p5 != null) {
					JNIEnv.CopyArray (native_p5, p5);
					JNIEnv.DeleteLocalRef (native_p5);
				}
				if (p10 != null) {
					JNIEnv.CopyArray (native_p10, p10);
					JNIEnv.DeleteLocalRef (native_p10);
				}
				if (p11 != null) {
					// The jagged Frame array is copied back element by element as Frame[] rows
					// before its reference is freed.
					JNIEnv.CopyArray<global::JCodec.Codecs.H264.IO.Model.Frame[]> (native_p11, p11);
					JNIEnv.DeleteLocalRef (native_p11);
				}
			}
		}
	}
}

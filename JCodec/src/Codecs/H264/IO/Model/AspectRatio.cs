/*
 * Exposes the Java AspectRatio class to managed code through JNI. The Java class handle and each
 * method or field ID are looked up on first use and kept in static fields, so later calls skip the
 * lookup. The Value, FromValue and ExtendedSAR members all reach the Java object through these
 * cached IDs.
 */
using System;
using Android.Runtime;

namespace JCodec.Codecs.H264.IO.Model {
	public partial class AspectRatio : global::Java.Lang.Object {

		static IntPtr Extended_SAR_jfieldId;

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/codecs/h264/io/model/AspectRatio", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AspectRatio); }
		}

		protected AspectRatio (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getValue;
		static IntPtr id_getValue;
		/// <summary>
		/// Callback for Java-side getValue calls: it wraps the native handle without taking
		/// ownership of it and returns the managed Value property.
		/// </summary>
		static int n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.H264.IO.Model.AspectRatio __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.H264.IO.Model.AspectRatio> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Value;
		}

		public virtual int Value {
			[Register ("getValue", "()I", "GetGetValueHandler")]
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				try {

					// An exact AspectRatio uses a virtual call, while a subclass calls the Java
					// class's own getValue nonvirtually, so a managed override is not re-entered
					// through Java dispatch.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getValue);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getValue", "()I"));
				} finally {
				}
			}
		}

		[Register ("fromValue", "(I)Lorg/jcodec/codecs/h264/io/model/AspectRatio;", "")]
		public static unsafe global::JCodec.Codecs.H264.IO.Model.AspectRatio FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lorg/jcodec/codecs/h264/io/model/AspectRatio;");
			try {
				// One JValue slot on the stack carries the int argument, and the returned local
				// reference is transferred to the wrapper, which then owns releasing it.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::JCodec.Codecs.H264.IO.Model.AspectRatio __ret = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.H264.IO.Model.AspectRatio> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_fromValue_I;

		[Register ("Extended_SAR")]
		public static global::JCodec.Codecs.H264.IO.Model.AspectRatio ExtendedSAR {
			get {
				if (Extended_SAR_jfieldId == IntPtr.Zero)
					Extended_SAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Extended_SAR", "Lorg/jcodec/codecs/h264/io/model/AspectRatio;");
				// The static field is re-read on every access; only its field ID is cached.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Extended_SAR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::JCodec.Codecs.H264.IO.Model.AspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}

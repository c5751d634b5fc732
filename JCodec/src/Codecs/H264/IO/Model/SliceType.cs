/*
 * Binds SliceType's Java methods, namely two instance predicates and three static factories,
 * through JNI calls. Each method caches its JNI method ID in a static field on first call. Calls
 * run against the class_ref handle or this instance's Handle. Arguments go into a stack-allocated
 * JValue array, and returned references are wrapped with ownership transferred.
 */
using System;
using Android.Runtime;

namespace JCodec.Codecs.H264.IO.Model
{
	public sealed partial class SliceType
	{
		/// <summary>
		/// Cached method ID for isInter; zero until the first call.
		/// </summary>
		static IntPtr id_isInter;
		public bool IsInter {
			[Register ("isInter", "()Z", "GetIsInterHandler")]
			get {
				if (id_isInter == IntPtr.Zero)
					id_isInter = JNIEnv.GetMethodID (class_ref, "isInter", "()Z");
				try {
					// Calls the Java method on this wrapper's own Java object, through Handle.
					return JNIEnv.CallBooleanMethod (Handle, id_isInter);
				} finally {
				}
			}
		}

		static IntPtr id_isIntra;
		public bool IsIntra {
			[Register ("isIntra", "()Z", "GetIsIntraHandler")]
			get {
				if (id_isIntra == IntPtr.Zero)
					id_isIntra = JNIEnv.GetMethodID (class_ref, "isIntra", "()Z");
				try {
					return JNIEnv.CallBooleanMethod (Handle, id_isIntra);
				} finally {
				}
			}
		}

		static IntPtr id_fromValue_I;
		[Register ("fromValue", "(I)Lorg/jcodec/codecs/h264/io/model/SliceType;", "")]
		public static unsafe JCodec.Codecs.H264.IO.Model.SliceType FromValue (int p0)
		{
			if (id_fromValue_I == IntPtr.Zero)
				id_fromValue_I = JNIEnv.GetStaticMethodID (class_ref, "fromValue", "(I)Lorg/jcodec/codecs/h264/io/model/SliceType;");
			try {
				// A one-slot argument buffer on the stack, released when the method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The int passes through unchanged, and the matching constant is chosen on the
				// Java side.
				return global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromValue_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[Register ("valueOf", "(Ljava/lang/String;)Lorg/jcodec/codecs/h264/io/model/SliceType;", "")]
		public static unsafe JCodec.Codecs.H264.IO.Model.SliceType ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lorg/jcodec/codecs/h264/io/model/SliceType;");
			// Creates a Java string local reference for the argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JCodec.Codecs.H264.IO.Model.SliceType __ret = global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even if the call throws, so the string reference is always released.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		[Register ("values", "()[Lorg/jcodec/codecs/h264/io/model/SliceType;", "")]
		public static unsafe JCodec.Codecs.H264.IO.Model.SliceType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lorg/jcodec/codecs/h264/io/model/SliceType;");
			try {
				// GetArray turns the returned Java array into a C# array of SliceType wrappers and
				// takes ownership of the array reference.
				return (JCodec.Codecs.H264.IO.Model.SliceType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (JCodec.Codecs.H264.IO.Model.SliceType));
			} finally {
			}
		}

	}
}

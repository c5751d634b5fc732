/*
 * Lets .NET create and run the Java GetCallable, a java.util.concurrent.Callable built from one
 * movie segment. The Java call() returns a ByteBuffer, which is exposed as Call2. Call meets the
 * ICallable interface's Object-typed signature by returning that same buffer. Java reaches managed
 * overrides of Call2 through the n_Call2 callback named in its Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;


namespace JCodec.MovTool.Streaming {
	public partial class ConcurrentMovieRangeService {
		public partial class GetCallable : global::Java.Lang.Object, global::Java.Util.Concurrent.ICallable {

			/// <summary>
			/// Both Call and Call2 reach Java's call(), so a subclass that overrides Call2 also
			/// changes what Call returns to interface callers.
			/// </summary>
			public virtual global::Java.Lang.Object Call ()
			{
				return Call2 ();
			}

			/// <summary>
			/// `new` hides the base Object's class handle so this type looks up the nested Java
			/// class by its $ name.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/jcodec/movtool/streaming/ConcurrentMovieRangeService$GetCallable", ref java_class_handle);
				}
			}


			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ConcurrentMovieRangeService.GetCallable); }
			}


			protected GetCallable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lorg_jcodec_movtool_streaming_MovieSegment_;
			[global::Android.Runtime.RegisterAttribute (".ctor", "(Lorg/jcodec/movtool/streaming/MovieSegment;)V", "")]
			public unsafe GetCallable (global::JCodec.MovTool.Streaming.IMovieSegment p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means the Java object exists and only the managed
				// peer is being built, so no new Java instance is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);
					// A managed subclass is created through its own Java wrapper class with the
					// same segment signature, so Java calls to call() can reach its override.
					if (GetType () != typeof (ConcurrentMovieRangeService.GetCallable)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/movtool/streaming/MovieSegment;)V", __args),
								JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/movtool/streaming/MovieSegment;)V", __args);
						return;
					}

					// The <init> ID is resolved once and reused for every instance of this exact
					// type.
					if (id_ctor_Lorg_jcodec_movtool_streaming_MovieSegment_ == IntPtr.Zero)
						id_ctor_Lorg_jcodec_movtool_streaming_MovieSegment_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/movtool/streaming/MovieSegment;)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_movtool_streaming_MovieSegment_, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_movtool_streaming_MovieSegment_, __args);
				} finally {
				}
			}

			static Delegate cb_call;
#pragma warning disable 0169
			/// <summary>
			/// The runtime uses this connector when it registers a managed Call2 override with
			/// Java; the delegate is built only once.
			/// </summary>
			static Delegate GetCall2Handler ()
			{
				if (cb_call == null)
					cb_call = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_Call2));
				return cb_call;
			}

			static IntPtr n_Call2 (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<JCodec.MovTool.Streaming.ConcurrentMovieRangeService.GetCallable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The ByteBuffer from the managed Call2 is returned to Java as a new local
				// reference that Java then owns.
				return JNIEnv.ToLocalJniHandle (__this.Call2 ());
			}
#pragma warning restore 0169

			static IntPtr id_call;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='ConcurrentMovieRangeService.GetCallable']/method[@name='call' and count(parameter)=0]"
			[Register ("call", "()Ljava/nio/ByteBuffer;", "GetCall2Handler")]
			public virtual unsafe global::Java.Nio.ByteBuffer Call2 ()
			{
				if (id_call == IntPtr.Zero)
					id_call = JNIEnv.GetMethodID (class_ref, "call", "()Ljava/nio/ByteBuffer;");
				try {

					// The returned local reference is wrapped with TransferLocalRef; subclasses
					// are sent non-virtually to this class's Java call() so an override calling
					// base does not recurse.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_call), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "call", "()Ljava/nio/ByteBuffer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}
	}
}

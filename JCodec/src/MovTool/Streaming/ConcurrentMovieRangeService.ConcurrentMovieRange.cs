/*
 * Wraps the Java inner class ConcurrentMovieRange, a java.io.InputStream, so .NET code can create
 * one from its outer ConcurrentMovieRangeService and two long values and read it one byte at a
 * time. The constructor passes the outer instance as the first JNI argument, which Java inner
 * classes need, before the two longs. Read calls Java through a method ID looked up once, and Java
 * reaches managed Read overrides through n_Read.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;


namespace JCodec.MovTool.Streaming {
	public partial class ConcurrentMovieRangeService {
		public partial class ConcurrentMovieRange : global::Java.IO.InputStream {
			/// <summary>
			/// `new` hides the InputStream binding's class handle so this type resolves its own
			/// Java class, named with the $ form Java uses for nested classes.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/jcodec/movtool/streaming/ConcurrentMovieRangeService$ConcurrentMovieRange", ref java_class_handle);
				}
			}


			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ConcurrentMovieRangeService.ConcurrentMovieRange); }
			}


			protected ConcurrentMovieRange (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lorg_jcodec_movtool_streaming_ConcurrentMovieRangeService_JJ;
			[global::Android.Runtime.RegisterAttribute (".ctor", "(Lorg/jcodec/movtool/streaming/ConcurrentMovieRangeService;JJ)V", "")]
			public unsafe ConcurrentMovieRange (global::JCodec.MovTool.Streaming.ConcurrentMovieRangeService __self, long p1, long p2)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// __self comes first because the Java constructor of an inner class takes its
					// enclosing instance ahead of the declared parameters.
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (__self);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2);
					// For a managed subclass the signature is built at run time from the JNI name
					// of the subclass's declaring type, so a subclass nested in a type Outer
					// yields "(L" + Outer's JNI name + ";JJ)V".
					if (GetType () != typeof (ConcurrentMovieRangeService.ConcurrentMovieRange)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(L" + global::Android.Runtime.JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) this.GetType ()).DeclaringType) + ";JJ)V", __args),
								JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(L" + global::Android.Runtime.JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) this.GetType ()).DeclaringType) + ";JJ)V", __args);
						return;
					}

					if (id_ctor_Lorg_jcodec_movtool_streaming_ConcurrentMovieRangeService_JJ == IntPtr.Zero)
						id_ctor_Lorg_jcodec_movtool_streaming_ConcurrentMovieRangeService_JJ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/movtool/streaming/ConcurrentMovieRangeService;JJ)V");
					// The exact-type path uses the cached <init> ID and takes over the returned
					// local reference before FinishCreateInstance runs the Java constructor.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_movtool_streaming_ConcurrentMovieRangeService_JJ, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_movtool_streaming_ConcurrentMovieRangeService_JJ, __args);
				} finally {
				}
			}

			static Delegate cb_read;
#pragma warning disable 0169
			/// <summary>
			/// The runtime uses this connector when it registers a managed Read override with Java;
			/// the delegate is made once and reused.
			/// </summary>
			static Delegate GetReadHandler ()
			{
				if (cb_read == null)
					cb_read = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_Read));
				return cb_read;
			}

			static int n_Read (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer because the JNI caller keeps ownership of native__this; the result
				// comes from the managed Read, so an override decides what Java sees.
				var __this = global::Java.Lang.Object.GetObject<JCodec.MovTool.Streaming.ConcurrentMovieRangeService.ConcurrentMovieRange> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Read ();
			}
#pragma warning restore 0169

			static IntPtr id_read;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='ConcurrentMovieRangeService.ConcurrentMovieRange']/method[@name='read' and count(parameter)=0]"
			[Register ("read", "()I", "GetReadHandler")]
			public override int Read ()
			{
				// Under the InputStream contract the result is the next byte as 0 to 255, or -1 at
				// the end of the stream; the method ID is looked up only on the first call.
				if (id_read == IntPtr.Zero)
					id_read = JNIEnv.GetMethodID (class_ref, "read", "()I");
				try {
					// A managed subclass is sent to this class's Java read() non-virtually, so an
					// override calling base reaches Java without coming back into itself.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_read);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "read", "()I"));
				} finally {
				}
			}

		}
	}
}

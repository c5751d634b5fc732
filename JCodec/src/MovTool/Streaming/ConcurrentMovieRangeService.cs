/*
 * Binds the Java ConcurrentMovieRangeService, which is built from a VirtualMovie and an int, and
 * exposes its getRange and shutdown methods. The Java InputStream that getRange returns reaches
 * .NET as a System.IO.Stream through InputStreamInvoker. A managed override's Stream goes back to
 * Java through InputStreamAdapter. The nested ConcurrentMovieRange, which shares this partial
 * class, takes an instance of this class as its outer object. Each member follows the same
 * pattern: the method ID is looked up once, then a virtual call is made for this exact type or a
 * non-virtual call for a managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Nio;


namespace JCodec.MovTool.Streaming {
	public partial class ConcurrentMovieRangeService : global::Java.Lang.Object {
		/// <summary>
		/// The class reference is filled by JNIEnv.FindClass on the first class_ref read and reused
		/// afterwards; nested types keep their own handles.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/movtool/streaming/ConcurrentMovieRangeService", ref java_class_handle);
			}
		}


		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConcurrentMovieRangeService); }
		}


		protected ConcurrentMovieRangeService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lorg_jcodec_movtool_streaming_VirtualMovie_I;
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lorg/jcodec/movtool/streaming/VirtualMovie;I)V", "")]
		public unsafe ConcurrentMovieRangeService (global::JCodec.MovTool.Streaming.VirtualMovie p0, int p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object exists and this constructor only
			// builds the managed peer, so it stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// A managed subclass is created from its own Java wrapper class using the same
				// (VirtualMovie, int) signature, so Java routes overridden calls back to it.
				if (GetType () != typeof (ConcurrentMovieRangeService)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/movtool/streaming/VirtualMovie;I)V", __args),
							JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/movtool/streaming/VirtualMovie;I)V", __args);
					return;
				}

				// The constructor ID is looked up on first use and kept for later instances of
				// this exact type.
				if (id_ctor_Lorg_jcodec_movtool_streaming_VirtualMovie_I == IntPtr.Zero)
					id_ctor_Lorg_jcodec_movtool_streaming_VirtualMovie_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/movtool/streaming/VirtualMovie;I)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_movtool_streaming_VirtualMovie_I, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_movtool_streaming_VirtualMovie_I, __args);
			} finally {
			}
		}

		static Delegate cb_getRange_JJ;
#pragma warning disable 0169
		/// <summary>
		/// The runtime uses this connector when it registers a managed GetRange override; the
		/// delegate is created once and reused.
		/// </summary>
		static Delegate GetGetRange_JJHandler ()
		{
			if (cb_getRange_JJ == null)
				cb_getRange_JJ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PJJ_L (n_GetRange_JJ));
			return cb_getRange_JJ;
		}

		static IntPtr n_GetRange_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<JCodec.MovTool.Streaming.ConcurrentMovieRangeService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed override returns a .NET Stream, which InputStreamAdapter turns into a Java
			// InputStream local reference, the type that the (JJ)Ljava/io/InputStream; signature
			// requires.
			return global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.GetRange (p0, p1));
		}
#pragma warning restore 0169

		static IntPtr id_getRange_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='ConcurrentMovieRangeService']/method[@name='getRange' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("getRange", "(JJ)Ljava/io/InputStream;", "GetGetRange_JJHandler")]
		public virtual unsafe global::System.IO.Stream GetRange (long p0, long p1)
		{
			if (id_getRange_JJ == IntPtr.Zero)
				id_getRange_JJ = JNIEnv.GetMethodID (class_ref, "getRange", "(JJ)Ljava/io/InputStream;");
			try {
				// The two long arguments are passed to Java in the same order they were received.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// InputStreamInvoker wraps the returned Java stream and takes over the local
				// reference, so reads on the resulting Stream become calls on the Java
				// InputStream.
				if (GetType () == ThresholdType)
					return  global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRange_JJ, __args), JniHandleOwnership.TransferLocalRef);
				else
					return  global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRange", "(JJ)Ljava/io/InputStream;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_shutdown;
#pragma warning disable 0169
		/// <summary>
		/// A plain Action&lt;IntPtr, IntPtr&gt; fits this method because it takes no arguments and
		/// returns nothing; the handler is built once.
		/// </summary>
		static Delegate GetShutdownHandler ()
		{
			if (cb_shutdown == null)
				cb_shutdown = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Shutdown);
			return cb_shutdown;
		}

		static void n_Shutdown (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the JNI caller owns native__this; the call goes through the
			// virtual Shutdown, so a managed override runs.
			var __this = global::Java.Lang.Object.GetObject<JCodec.MovTool.Streaming.ConcurrentMovieRangeService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Shutdown ();
		}
#pragma warning restore 0169

		static IntPtr id_shutdown;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='ConcurrentMovieRangeService']/method[@name='shutdown' and count(parameter)=0]"
		[Register ("shutdown", "()V", "GetShutdownHandler")]
		public virtual unsafe void Shutdown ()
		{
			if (id_shutdown == IntPtr.Zero)
				id_shutdown = JNIEnv.GetMethodID (class_ref, "shutdown", "()V");
			try {

				// The exact-type test sends subclasses to this class's Java shutdown()
				// non-virtually, looking the ID up on ThresholdClass on each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_shutdown);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shutdown", "()V"));
			} finally {
			}
		}

	}
}

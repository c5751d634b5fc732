/*
 * Makes the Java class org.jcodec.movtool.Strip callable from managed code through JNI. It offers
 * instance methods that take a list of Chunk objects and return a box, void methods that take
 * boxes, and a static Main. Every instance call follows one path: resolve and cache the Java
 * method ID on first use, marshal the arguments into a stack-allocated JValue array, call
 * virtually or nonvirtually depending on the runtime type, then wrap the returned Java reference.
 * The cb_ delegates and n_ handlers carry calls the other way, so Java calls can land in managed
 * overrides. All members share the lazily resolved class handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using JCodec.Containers.Mp4;
using JCodec.Containers.Mp4.Boxes;

namespace JCodec.MovTool
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']"
	public partial class Strip : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI class reference, zero until class_ref first resolves it. JNIEnv.FindClass
		/// fills it through the ref parameter, so later lookups reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup and every static call goes through this property, so the class is
		/// looked up by its JNI name only once.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/movtool/Strip", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together tell each wrapper whether the object is
		/// exactly Strip. When a managed subclass is the runtime type, calls go nonvirtually to
		/// this class's Java method instead of being dispatched back into the subclass's override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Strip); }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped; transfer says whether this wrapper takes
		/// ownership of the JNI reference it is given.
		/// </summary>
		protected Strip (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java constructor ID, looked up on the first construction of an exact Strip and reused
		/// afterwards.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/constructor[@name='Strip' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public Strip () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when the instance was created from the Java side; in
			// that case no second Java object may be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is created from the subclass's own type
				// so that Java calls reach its overrides. The class_ref path below would create a
				// plain Strip instead.
				if (GetType () != typeof (Strip)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// TransferLocalRef hands the new local reference to this wrapper, which then owns
				// it. FinishCreateInstance runs the no-argument constructor on that object.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for calls coming from Java into getChunkOffsets, created on first request and
		/// reused for every later one.
		/// </summary>
		static Delegate cb_getChunkOffsets_Ljava_util_List_;
		#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on GetChunkOffsets; the runtime
		/// looks it up by that name to route Java calls to a managed override.
		/// </summary>
		static Delegate GetGetChunkOffsets_Ljava_util_List_Handler ()
		{
			if (cb_getChunkOffsets_Ljava_util_List_ == null)
				cb_getChunkOffsets_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetChunkOffsets_Ljava_util_List_);
			return cb_getChunkOffsets_Ljava_util_List_;
		}

		/// <summary>
		/// Entry point from Java. It turns the raw handles into managed objects and calls the
		/// virtual method, so any subclass override runs. It then returns the result as a new local
		/// JNI reference.
		/// </summary>
		static IntPtr n_GetChunkOffsets_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the caller's references owned by the caller; the wrappers only
			// borrow them for this call.
			global::JCodec.MovTool.Strip __this = global::Java.Lang.Object.GetObject<global::JCodec.MovTool.Strip> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetChunkOffsets (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getChunkOffsets, resolved on the first call and shared by every later
		/// virtual call.
		/// </summary>
		static IntPtr id_getChunkOffsets_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='getChunkOffsets' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mp4.Chunk&gt;']]"
		[Register ("getChunkOffsets", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/Box;", "GetGetChunkOffsets_Ljava_util_List_Handler")]
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.Box GetChunkOffsets (global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0)
		{
			if (id_getChunkOffsets_Ljava_util_List_ == IntPtr.Zero)
				id_getChunkOffsets_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "getChunkOffsets", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/Box;");
			// The managed list becomes a Java list local reference, which this method owns and
			// must free.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.ToLocalJniHandle (p0);
			try {
				// One JValue per Java parameter, allocated on the stack, so nothing on the heap
				// needs releasing after the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Containers.Mp4.Boxes.Box __ret;
					// For an exact Strip this is a plain virtual call with the cached ID. For a
					// subclass it is a nonvirtual call on ThresholdClass, whose method ID is
					// looked up again on every call because it is not cached. The returned local
					// reference is owned by the new wrapper through TransferLocalRef.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (JNIEnv.CallObjectMethod (Handle, id_getChunkOffsets_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChunkOffsets", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/Box;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even when the Java call throws, so the argument's local reference never
				// outlives the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Java-to-managed delegate for getSampleSizes, built once on first request like the
		/// getChunkOffsets one.
		/// </summary>
		static Delegate cb_getSampleSizes_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetGetSampleSizes_Ljava_util_List_Handler ()
		{
			if (cb_getSampleSizes_Ljava_util_List_ == null)
				cb_getSampleSizes_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSampleSizes_Ljava_util_List_);
			return cb_getSampleSizes_Ljava_util_List_;
		}

		/// <summary>
		/// Borrows the Java handles, calls the virtual GetSampleSizes and hands its result back to
		/// Java as a local reference.
		/// </summary>
		static IntPtr n_GetSampleSizes_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.MovTool.Strip __this = global::Java.Lang.Object.GetObject<global::JCodec.MovTool.Strip> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetSampleSizes (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getSampleSizes. The descriptor must match the Java signature exactly,
		/// including the SampleSizesBox return type, or the lookup fails.
		/// </summary>
		static IntPtr id_getSampleSizes_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='getSampleSizes' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mp4.Chunk&gt;']]"
		[Register ("getSampleSizes", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/SampleSizesBox;", "GetGetSampleSizes_Ljava_util_List_Handler")]
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.SampleSizesBox GetSampleSizes (global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0)
		{
			if (id_getSampleSizes_Ljava_util_List_ == IntPtr.Zero)
				id_getSampleSizes_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "getSampleSizes", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/SampleSizesBox;");
			// Converts the Chunk list into a Java list local reference, which this method must
			// delete.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Containers.Mp4.Boxes.SampleSizesBox __ret;
					// The subclass branch calls the Java method nonvirtually, so an override that
					// calls the base method does not loop back into itself.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.SampleSizesBox> (JNIEnv.CallObjectMethod (Handle, id_getSampleSizes_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.SampleSizesBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleSizes", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/SampleSizesBox;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the list reference on both the normal and the exception path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to getSamplesToChunk, created once and reused.
		/// </summary>
		static Delegate cb_getSamplesToChunk_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetGetSamplesToChunk_Ljava_util_List_Handler ()
		{
			if (cb_getSamplesToChunk_Ljava_util_List_ == null)
				cb_getSamplesToChunk_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSamplesToChunk_Ljava_util_List_);
			return cb_getSamplesToChunk_Ljava_util_List_;
		}

		/// <summary>
		/// Converts the incoming handles to managed objects without taking ownership, then calls
		/// the virtual GetSamplesToChunk.
		/// </summary>
		static IntPtr n_GetSamplesToChunk_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.MovTool.Strip __this = global::Java.Lang.Object.GetObject<global::JCodec.MovTool.Strip> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetSamplesToChunk (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getSamplesToChunk; the result type in the descriptor is SampleToChunkBox.
		/// </summary>
		static IntPtr id_getSamplesToChunk_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='getSamplesToChunk' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mp4.Chunk&gt;']]"
		[Register ("getSamplesToChunk", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/SampleToChunkBox;", "GetGetSamplesToChunk_Ljava_util_List_Handler")]
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.SampleToChunkBox GetSamplesToChunk (global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0)
		{
			if (id_getSamplesToChunk_Ljava_util_List_ == IntPtr.Zero)
				id_getSamplesToChunk_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "getSamplesToChunk", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/SampleToChunkBox;");
			// The list argument is marshalled the same way as in the other list-taking methods,
			// and its local reference is owned here.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Containers.Mp4.Boxes.SampleToChunkBox __ret;
					// The result is wrapped as SampleToChunkBox with TransferLocalRef, so the
					// wrapper owns the returned reference.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.SampleToChunkBox> (JNIEnv.CallObjectMethod (Handle, id_getSamplesToChunk_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.SampleToChunkBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSamplesToChunk", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/SampleToChunkBox;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate for Java calls to getTimeToSamples, created on first request.
		/// </summary>
		static Delegate cb_getTimeToSamples_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetGetTimeToSamples_Ljava_util_List_Handler ()
		{
			if (cb_getTimeToSamples_Ljava_util_List_ == null)
				cb_getTimeToSamples_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTimeToSamples_Ljava_util_List_);
			return cb_getTimeToSamples_Ljava_util_List_;
		}

		/// <summary>
		/// Routes a Java call into the managed GetTimeToSamples, so a subclass override is
		/// honoured.
		/// </summary>
		static IntPtr n_GetTimeToSamples_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.MovTool.Strip __this = global::Java.Lang.Object.GetObject<global::JCodec.MovTool.Strip> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTimeToSamples (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getTimeToSamples, whose Java result is typed TimeToSampleBox.
		/// </summary>
		static IntPtr id_getTimeToSamples_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='getTimeToSamples' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mp4.Chunk&gt;']]"
		[Register ("getTimeToSamples", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/TimeToSampleBox;", "GetGetTimeToSamples_Ljava_util_List_Handler")]
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.TimeToSampleBox GetTimeToSamples (global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Chunk> p0)
		{
			if (id_getTimeToSamples_Ljava_util_List_ == IntPtr.Zero)
				id_getTimeToSamples_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "getTimeToSamples", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/TimeToSampleBox;");
			// Java list local reference for the argument, released in the finally block below.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Chunk>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Containers.Mp4.Boxes.TimeToSampleBox __ret;
					// Uses the same virtual or nonvirtual choice as the other wrappers, keyed on
					// whether the runtime type is exactly Strip.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.TimeToSampleBox> (JNIEnv.CallObjectMethod (Handle, id_getTimeToSamples_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.TimeToSampleBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeToSamples", "(Ljava/util/List;)Lorg/jcodec/containers/mp4/boxes/TimeToSampleBox;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Static method ID for main. A static method has no virtual dispatch, so it needs no
		/// ThresholdType check and no Java-to-managed handler.
		/// </summary>
		static IntPtr id_main_arrayLjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='main' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("main", "([Ljava/lang/String;)V", "")]
		public static unsafe void Main (string[] p0)
		{
			if (id_main_arrayLjava_lang_String_ == IntPtr.Zero)
				id_main_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "main", "([Ljava/lang/String;)V");
			// Copies the managed string array into a new Java String[] local reference for the
			// call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallStaticVoidMethod (class_ref, id_main_arrayLjava_lang_String_, __args);
			} finally {
				// After main returns or throws, any elements Java replaced are copied back into p0
				// and the array reference is freed. With a null p0, neither step runs.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Handler delegate for strip. The managed name InvokeStrip differs from the Java name; the
		/// Register attribute is what ties the two together.
		/// </summary>
		static Delegate cb_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_;
		#pragma warning disable 0169
		static Delegate GetInvokeStrip_Lorg_jcodec_containers_mp4_boxes_MovieBox_Handler ()
		{
			if (cb_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_ == null)
				cb_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InvokeStrip_Lorg_jcodec_containers_mp4_boxes_MovieBox_);
			return cb_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_;
		}

		static void n_InvokeStrip_Lorg_jcodec_containers_mp4_boxes_MovieBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.MovTool.Strip __this = global::Java.Lang.Object.GetObject<global::JCodec.MovTool.Strip> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The MovieBox argument is wrapped without taking ownership, since the reference
			// belongs to the Java caller.
			global::JCodec.Containers.Mp4.Boxes.MovieBox p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.MovieBox> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InvokeStrip (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for strip, resolved against class_ref on the first call.
		/// </summary>
		static IntPtr id_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='strip' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mp4.boxes.MovieBox']]"
		[Register ("strip", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;)V", "GetInvokeStrip_Lorg_jcodec_containers_mp4_boxes_MovieBox_Handler")]
		public virtual unsafe void InvokeStrip (global::JCodec.Containers.Mp4.Boxes.MovieBox p0)
		{
			if (id_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_ == IntPtr.Zero)
				id_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_ = JNIEnv.GetMethodID (class_ref, "strip", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The box argument is passed by its existing handle, so no temporary local
				// reference is created and the finally block has nothing to release.
				__args [0] = new JValue (p0);

				// Nonvirtual only when a subclass is the runtime type, which keeps a base call
				// from an override from re-entering it.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_strip_Lorg_jcodec_containers_mp4_boxes_MovieBox_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "strip", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Handler for stripTrack. It receives the environment, the object and two argument handles
		/// and returns nothing, hence the four-IntPtr Action.
		/// </summary>
		static Delegate cb_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_;
		#pragma warning disable 0169
		static Delegate GetStripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Handler ()
		{
			if (cb_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_ == null)
				cb_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_);
			return cb_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_;
		}

		static void n_StripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::JCodec.MovTool.Strip __this = global::Java.Lang.Object.GetObject<global::JCodec.MovTool.Strip> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mp4.Boxes.MovieBox p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.MovieBox> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both box arguments are borrowed with DoNotTransfer, in the same order Java passed
			// them.
			global::JCodec.Containers.Mp4.Boxes.TrakBox p1 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.TrakBox> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.StripTrack (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']/method[@name='stripTrack' and count(parameter)=2 and parameter[1][@type='org.jcodec.containers.mp4.boxes.MovieBox'] and parameter[2][@type='org.jcodec.containers.mp4.boxes.TrakBox']]"
		[Register ("stripTrack", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;)V", "GetStripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Handler")]
		public virtual unsafe void StripTrack (global::JCodec.Containers.Mp4.Boxes.MovieBox p0, global::JCodec.Containers.Mp4.Boxes.TrakBox p1)
		{
			if (id_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_ == IntPtr.Zero)
				id_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_ = JNIEnv.GetMethodID (class_ref, "stripTrack", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;)V");
			try {
				// Two JValue slots in the order of the Java descriptor, MovieBox first and TrakBox
				// second; swapping them would not match the signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// Same dispatch rule as strip. The nonvirtual ID is fetched fresh on each subclass
				// call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stripTrack_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stripTrack", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;)V"), __args);
			} finally {
			}
		}

	}
}

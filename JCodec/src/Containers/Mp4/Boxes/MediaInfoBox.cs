/*
 * Binds the C# MediaInfoBox type to a Java box class through JNI, so managed code can create
 * instances and read their data-information and sample-table child boxes. Each Java member is
 * reached by looking up its method ID once, caching it in a static field, and calling it on the
 * wrapped Java handle. Constructors either create the Java object directly or, for managed
 * subclasses, let the runtime build the subclass's own Java peer. The getters are virtual and
 * registered with callback delegates, so calls made from Java can be routed into managed
 * overrides.
 */
using System;
using Android.Runtime;

namespace JCodec.Containers.Mp4.Boxes {
	public partial class MediaInfoBox : global::JCodec.Containers.Mp4.Boxes.NodeBox {
		/// <summary>
		/// JNI class reference that FindClass fills in on the first read of class_ref; every member
		/// below resolves its method IDs against it.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/containers/mp4/boxes/MediaInfoBox", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType let the getters check whether the runtime type is
		/// exactly this class; for a subclass they call this Java class's implementation
		/// nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (MediaInfoBox); }
		} 

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of the handle.
		/// </summary>
		protected MediaInfoBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_;
		[global::Android.Runtime.Register (".ctor", "(Lorg/jcodec/containers/mp4/boxes/Header;)V", "")]
		public unsafe MediaInfoBox (global::JCodec.Containers.Mp4.Boxes.Header p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a managed subclass, the runtime instantiates the Java class registered for
				// that subclass with the same constructor signature, not this class.
				if (GetType () != typeof (MediaInfoBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/Header;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/Header;)V", __args);
					return;
				}

				// The constructor ID is looked up once and reused by later constructions.
				if (id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ == IntPtr.Zero)
					id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/Header;)V");
				// StartCreateInstance allocates the object and its local reference is handed to
				// this wrapper; FinishCreateInstance then runs the Java constructor with the
				// Header argument.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, __args);
			} finally {
			}
		}

		static IntPtr id_ctor;
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public MediaInfoBox () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Same split as the Header constructor, using the no-argument Java constructor.
				if (GetType () != typeof (MediaInfoBox)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_getDinf;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI callback delegate on first request and caches it; the Register attribute
		/// on Dinf names this method.
		/// </summary>
		static Delegate GetGetDinfHandler ()
		{
			if (cb_getDinf == null)
				cb_getDinf = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDinf);
			return cb_getDinf;
		}

		/// <summary>
		/// Entry point for calls from Java: finds the managed wrapper without taking ownership of
		/// the handle, reads Dinf, which may be a managed override, and returns a fresh local
		/// reference to the result.
		/// </summary>
		static IntPtr n_GetDinf (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Boxes.MediaInfoBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.MediaInfoBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Dinf);
		}
#pragma warning restore 0169

		static IntPtr id_getDinf;
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.DataInfoBox Dinf {
			[global::Android.Runtime.Register ("getDinf", "()Lorg/jcodec/containers/mp4/boxes/DataInfoBox;", "GetGetDinfHandler")]
			get {
				if (id_getDinf == IntPtr.Zero)
					id_getDinf = JNIEnv.GetMethodID (class_ref, "getDinf", "()Lorg/jcodec/containers/mp4/boxes/DataInfoBox;");
				try {
					// A subclass gets a nonvirtual call to ThresholdClass, so the Java call does
					// not dispatch back into n_GetDinf and loop; that branch looks the method ID
					// up on every call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.DataInfoBox> (JNIEnv.CallObjectMethod  (Handle, id_getDinf), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.DataInfoBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDinf", "()Lorg/jcodec/containers/mp4/boxes/DataInfoBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getStbl;
#pragma warning disable 0169
		static Delegate GetGetStblHandler ()
		{
			if (cb_getStbl == null)
				cb_getStbl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStbl);
			return cb_getStbl;
		}

		/// <summary>
		/// Same callback pattern as n_GetDinf, for the sample-table getter, whose result is typed
		/// only as NodeBox.
		/// </summary>
		static IntPtr n_GetStbl (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Boxes.MediaInfoBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.MediaInfoBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Stbl);
		}
#pragma warning restore 0169

		static IntPtr id_getStbl;
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.NodeBox Stbl {
			[global::Android.Runtime.Register ("getStbl", "()Lorg/jcodec/containers/mp4/boxes/NodeBox;", "GetGetStblHandler")]
			get {
				if (id_getStbl == IntPtr.Zero)
					id_getStbl = JNIEnv.GetMethodID (class_ref, "getStbl", "()Lorg/jcodec/containers/mp4/boxes/NodeBox;");
				try {
					// Same dispatch rule as Dinf: a virtual call for the exact type, a nonvirtual
					// one for subclasses.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (JNIEnv.CallObjectMethod  (Handle, id_getStbl), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStbl", "()Lorg/jcodec/containers/mp4/boxes/NodeBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static Java method called on class_ref with no instance handle; the returned Java string
		/// is converted to a managed string and its local reference released.
		/// </summary>
		static IntPtr id_fourcc;
		[global::Android.Runtime.Register ("fourcc", "()Ljava/lang/String;", "")]
		public static unsafe string InvokeFourcc ()
		{
			if (id_fourcc == IntPtr.Zero)
				id_fourcc = JNIEnv.GetStaticMethodID (class_ref, "fourcc", "()Ljava/lang/String;");
			try {
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_fourcc), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}

/*
 * Wraps a Java object of class org/jcodec/codecs/mjpeg/CodedImage for managed code over JNI. Each
 * accessor looks up its Java method ID once, keeps it in a static field, and invokes it on the
 * wrapped handle. The static n_ methods handle calls coming from Java: they turn native handles
 * into managed wrappers and forward to the same virtual members, so managed subclasses can
 * override them. Every accessor chooses its dispatch by comparing GetType() with ThresholdType. An
 * exact CodedImage gets a normal virtual JNI call, and a managed subclass gets a nonvirtual call
 * to the Java CodedImage implementation. Byte arrays are copied across the boundary rather than
 * shared, and their contents are copied back after the call.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace JCodec.Codecs.Mjpeg
{
	// Metadata.xml XPath reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']"
	public partial class CodedImage : global::Java.Lang.Object {
		// This field needs to be "internal" in order for derived classes to be able to refer to the type
		//  using the JNI API's "FindClass()"
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Resolves the Java class on first use. FindClass receives java_class_handle by ref, so it
		/// stores the result there and later reads reuse it. Every method-ID lookup on the
		/// exact-type path goes through this property.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/codecs/mjpeg/CodedImage", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the runtime the Java class that the nonvirtual branches target, so a managed
		/// subclass reaches the Java CodedImage methods and not its own overrides.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every accessor. Equality means the object is a plain
		/// CodedImage and a virtual JNI call is correct. Any other type is a managed subclass,
		/// which takes the nonvirtual path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CodedImage); }
		}

		/// <summary>
		/// Used when a Java object already exists and only a managed wrapper is needed. transfer
		/// decides whether the wrapper takes over the given JNI reference or leaves it with the
		/// caller.
		/// </summary>
		protected CodedImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up on the first construction
		/// of an exact CodedImage and reused afterwards.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/constructor[@name='CodedImage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CodedImage ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a nonzero handle here means a Java peer was
			// already attached during construction. Returning early keeps a second Java object
			// from being created and replacing it.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass is created from its managed type, so the Java peer is built
				// from the class matching that subclass rather than plain CodedImage. Using
				// class_ref here would give a bare CodedImage peer with no route back to the
				// subclass's overrides.
				if (GetType () != typeof (CodedImage)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The two-step creation allocates the object first. This call then runs the
					// "()V" constructor on it, and the wrapper already owns the local reference
					// through TransferLocalRef.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Fetched once. Every later construction of an exact CodedImage reuses the cached
				// constructor ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the instance just allocated from class_ref. It
				// mirrors the subclass branch but uses the cached ID.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Static slot for the delegate through which Java reaches n_GetCac.
		/// </summary>
		static Delegate cb_getCac;
#pragma warning disable 0169
		/// <summary>
		/// Java calling getCac on a peer lands here. native__this is mapped to its managed wrapper
		/// without taking ownership, the managed Cac getter runs (including any subclass override),
		/// and its value goes back as a JNI handle.
		/// </summary>
		static IntPtr n_GetCac (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java its own local reference to the value's peer, so the
			// returned reference does not depend on the managed wrapper's reference.
			return JNIEnv.ToLocalJniHandle ( __this.Cac);
		}
#pragma warning restore 0169

		static Delegate cb_setCac_Lorg_jcodec_common_io_VLC_;
#pragma warning disable 0169
		/// <summary>
		/// Java calling setCac lands here. The target and the argument are both wrapped with
		/// DoNotTransfer because those references belong to the calling Java frame. The value is
		/// then passed to the managed setter.
		/// </summary>
		static void n_SetCac_Lorg_jcodec_common_io_VLC_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Common.IO.VLC p0 = global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Cac = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached IDs for the Cac accessors. They are resolved on class_ref and used only in the
		/// branch where the object is exactly CodedImage.
		/// </summary>
		static IntPtr id_getCac;
		static IntPtr id_setCac_Lorg_jcodec_common_io_VLC_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getCac' and count(parameter)=0]"
		public unsafe virtual global::JCodec.Common.IO.VLC Cac {
			// GetObject with TransferLocalRef takes over the local reference that CallObjectMethod
			// returned, so repeated reads do not pile up local references.
			[Register ("getCac", "()Lorg/jcodec/common/io/VLC;", "GetGetCacHandler")]
			get {
				if (id_getCac == IntPtr.Zero)
					id_getCac = JNIEnv.GetMethodID (class_ref, "getCac", "()Lorg/jcodec/common/io/VLC;");
				try {

					// The subclass branch resolves the ID on ThresholdClass at every call instead
					// of caching it. A subclass override that calls base.Cac ends up here and
					// reaches Java's getCac without looping back into the override.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallObjectMethod  (Handle, id_getCac), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCac", "()Lorg/jcodec/common/io/VLC;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Packs value into a one-element argument array. The JValue carries the Java handle of
			// the VLC, not the managed wrapper.
			[Register ("setCac", "(Lorg/jcodec/common/io/VLC;)V", "GetSetCac_Lorg_jcodec_common_io_VLC_Handler")]
			set {
				if (id_setCac_Lorg_jcodec_common_io_VLC_ == IntPtr.Zero)
					id_setCac_Lorg_jcodec_common_io_VLC_ = JNIEnv.GetMethodID (class_ref, "setCac", "(Lorg/jcodec/common/io/VLC;)V");
				try {
					// The argument block lives on the stack for this call only, which is why the
					// property is declared unsafe.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCac_Lorg_jcodec_common_io_VLC_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCac", "(Lorg/jcodec/common/io/VLC;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetCdc, on the same pattern as Cac.
		/// </summary>
		static Delegate cb_getCdc;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed getter for Cdc. It wraps the peer without ownership and returns the
		/// managed value as a fresh local handle.
		/// </summary>
		static IntPtr n_GetCdc (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Cdc);
		}
#pragma warning restore 0169

		static Delegate cb_setCdc_Lorg_jcodec_common_io_VLC_;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed setter for Cdc. Both references stay owned by the Java caller.
		/// </summary>
		static void n_SetCdc_Lorg_jcodec_common_io_VLC_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Common.IO.VLC p0 = global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Cdc = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCdc;
		static IntPtr id_setCdc_Lorg_jcodec_common_io_VLC_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getCdc' and count(parameter)=0]"
		public unsafe virtual global::JCodec.Common.IO.VLC Cdc {
			// Wraps the returned local reference with TransferLocalRef, as the Cac getter does.
			[Register ("getCdc", "()Lorg/jcodec/common/io/VLC;", "GetGetCdcHandler")]
			get {
				if (id_getCdc == IntPtr.Zero)
					id_getCdc = JNIEnv.GetMethodID (class_ref, "getCdc", "()Lorg/jcodec/common/io/VLC;");
				try {

					// Exact type calls virtually with the cached ID. A subclass calls nonvirtually
					// with an ID fetched on each call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallObjectMethod  (Handle, id_getCdc), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCdc", "()Lorg/jcodec/common/io/VLC;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Sends value as the single JValue argument of setCdc.
			[Register ("setCdc", "(Lorg/jcodec/common/io/VLC;)V", "GetSetCdc_Lorg_jcodec_common_io_VLC_Handler")]
			set {
				if (id_setCdc_Lorg_jcodec_common_io_VLC_ == IntPtr.Zero)
					id_setCdc_Lorg_jcodec_common_io_VLC_ = JNIEnv.GetMethodID (class_ref, "setCdc", "(Lorg/jcodec/common/io/VLC;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCdc_Lorg_jcodec_common_io_VLC_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCdc", "(Lorg/jcodec/common/io/VLC;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetHeight. Height has a getter only, so it has no setter callback or
		/// setter ID.
		/// </summary>
		static Delegate cb_getHeight;
#pragma warning disable 0169
		/// <summary>
		/// Returns the int straight to Java. Primitives cross JNI by value and need no handle
		/// conversion or ownership handling.
		/// </summary>
		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Height;
		}
#pragma warning restore 0169

		static IntPtr id_getHeight;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getHeight' and count(parameter)=0]"
		public unsafe virtual int Height {
			// The value is whatever Java's getHeight returns, passed through unchanged, and no
			// wrapper is created.
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
				try {

					// The same exact-type test decides between a virtual and a nonvirtual int
					// call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHeight", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetQuantChrom.
		/// </summary>
		static Delegate cb_getQuantChrom;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed getter for QuantChrom. The QuantTable's peer goes back to Java as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetQuantChrom (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.QuantChrom);
		}
#pragma warning restore 0169

		static Delegate cb_setQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed setter. The incoming QuantTable handle is wrapped without ownership
		/// before it reaches the managed setter.
		/// </summary>
		static void n_SetQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Codecs.Mjpeg.QuantTable p0 = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.QuantTable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.QuantChrom = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getQuantChrom;
		static IntPtr id_setQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getQuantChrom' and count(parameter)=0]"
		public unsafe virtual global::JCodec.Codecs.Mjpeg.QuantTable QuantChrom {
			// The returned QuantTable reference is wrapped with TransferLocalRef, so the wrapper
			// owns it.
			[Register ("getQuantChrom", "()Lorg/jcodec/codecs/mjpeg/QuantTable;", "GetGetQuantChromHandler")]
			get {
				if (id_getQuantChrom == IntPtr.Zero)
					id_getQuantChrom = JNIEnv.GetMethodID (class_ref, "getQuantChrom", "()Lorg/jcodec/codecs/mjpeg/QuantTable;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.QuantTable> (JNIEnv.CallObjectMethod  (Handle, id_getQuantChrom), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.QuantTable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getQuantChrom", "()Lorg/jcodec/codecs/mjpeg/QuantTable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Passes the QuantTable's Java handle as the only argument to setQuantChrom.
			[Register ("setQuantChrom", "(Lorg/jcodec/codecs/mjpeg/QuantTable;)V", "GetSetQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_Handler")]
			set {
				if (id_setQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_ == IntPtr.Zero)
					id_setQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_ = JNIEnv.GetMethodID (class_ref, "setQuantChrom", "(Lorg/jcodec/codecs/mjpeg/QuantTable;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setQuantChrom_Lorg_jcodec_codecs_mjpeg_QuantTable_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setQuantChrom", "(Lorg/jcodec/codecs/mjpeg/QuantTable;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetQuantLum.
		/// </summary>
		static Delegate cb_getQuantLum;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed getter for QuantLum. It works the same way as QuantChrom.
		/// </summary>
		static IntPtr n_GetQuantLum (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.QuantLum);
		}
#pragma warning restore 0169

		static Delegate cb_setQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed setter for QuantLum. The references remain owned by the Java caller.
		/// </summary>
		static void n_SetQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Codecs.Mjpeg.QuantTable p0 = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.QuantTable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.QuantLum = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getQuantLum;
		static IntPtr id_setQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getQuantLum' and count(parameter)=0]"
		public unsafe virtual global::JCodec.Codecs.Mjpeg.QuantTable QuantLum {
			// Same getter pattern: cached ID for an exact CodedImage, ID fetched per call for a
			// subclass.
			[Register ("getQuantLum", "()Lorg/jcodec/codecs/mjpeg/QuantTable;", "GetGetQuantLumHandler")]
			get {
				if (id_getQuantLum == IntPtr.Zero)
					id_getQuantLum = JNIEnv.GetMethodID (class_ref, "getQuantLum", "()Lorg/jcodec/codecs/mjpeg/QuantTable;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.QuantTable> (JNIEnv.CallObjectMethod  (Handle, id_getQuantLum), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.QuantTable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getQuantLum", "()Lorg/jcodec/codecs/mjpeg/QuantTable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Packs the QuantTable handle into a one-element stack array for setQuantLum.
			[Register ("setQuantLum", "(Lorg/jcodec/codecs/mjpeg/QuantTable;)V", "GetSetQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_Handler")]
			set {
				if (id_setQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_ == IntPtr.Zero)
					id_setQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_ = JNIEnv.GetMethodID (class_ref, "setQuantLum", "(Lorg/jcodec/codecs/mjpeg/QuantTable;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setQuantLum_Lorg_jcodec_codecs_mjpeg_QuantTable_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setQuantLum", "(Lorg/jcodec/codecs/mjpeg/QuantTable;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetWidth. Like Height, Width is read-only from managed code.
		/// </summary>
		static Delegate cb_getWidth;
#pragma warning disable 0169
		/// <summary>
		/// Returns the managed Width to Java as a plain int.
		/// </summary>
		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Width;
		}
#pragma warning restore 0169

		static IntPtr id_getWidth;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getWidth' and count(parameter)=0]"
		public unsafe virtual int Width {
			// One JNI int call, with the result returned as-is.
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getWidth);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWidth", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetYac.
		/// </summary>
		static Delegate cb_getYac;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed getter for Yac. It returns a fresh local handle to the VLC's peer.
		/// </summary>
		static IntPtr n_GetYac (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Yac);
		}
#pragma warning restore 0169

		static Delegate cb_setYac_Lorg_jcodec_common_io_VLC_;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed setter for Yac. Both handles are wrapped with DoNotTransfer.
		/// </summary>
		static void n_SetYac_Lorg_jcodec_common_io_VLC_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Common.IO.VLC p0 = global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Yac = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getYac;
		static IntPtr id_setYac_Lorg_jcodec_common_io_VLC_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getYac' and count(parameter)=0]"
		public unsafe virtual global::JCodec.Common.IO.VLC Yac {
			// Yac getter: it takes ownership of the returned local reference through
			// TransferLocalRef.
			[Register ("getYac", "()Lorg/jcodec/common/io/VLC;", "GetGetYacHandler")]
			get {
				if (id_getYac == IntPtr.Zero)
					id_getYac = JNIEnv.GetMethodID (class_ref, "getYac", "()Lorg/jcodec/common/io/VLC;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallObjectMethod  (Handle, id_getYac), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getYac", "()Lorg/jcodec/common/io/VLC;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Yac setter: it sends the VLC's Java handle as the single argument.
			[Register ("setYac", "(Lorg/jcodec/common/io/VLC;)V", "GetSetYac_Lorg_jcodec_common_io_VLC_Handler")]
			set {
				if (id_setYac_Lorg_jcodec_common_io_VLC_ == IntPtr.Zero)
					id_setYac_Lorg_jcodec_common_io_VLC_ = JNIEnv.GetMethodID (class_ref, "setYac", "(Lorg/jcodec/common/io/VLC;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setYac_Lorg_jcodec_common_io_VLC_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setYac", "(Lorg/jcodec/common/io/VLC;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetYdc.
		/// </summary>
		static Delegate cb_getYdc;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed getter for Ydc, following the same handle rules as Yac.
		/// </summary>
		static IntPtr n_GetYdc (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Ydc);
		}
#pragma warning restore 0169

		static Delegate cb_setYdc_Lorg_jcodec_common_io_VLC_;
#pragma warning disable 0169
		/// <summary>
		/// Java-to-managed setter for Ydc. The references stay with the Java caller.
		/// </summary>
		static void n_SetYdc_Lorg_jcodec_common_io_VLC_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Common.IO.VLC p0 = global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Ydc = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getYdc;
		static IntPtr id_setYdc_Lorg_jcodec_common_io_VLC_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getYdc' and count(parameter)=0]"
		public unsafe virtual global::JCodec.Common.IO.VLC Ydc {
			// Ydc getter: exact type calls virtually with the cached ID, and a subclass calls
			// nonvirtually.
			[Register ("getYdc", "()Lorg/jcodec/common/io/VLC;", "GetGetYdcHandler")]
			get {
				if (id_getYdc == IntPtr.Zero)
					id_getYdc = JNIEnv.GetMethodID (class_ref, "getYdc", "()Lorg/jcodec/common/io/VLC;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallObjectMethod  (Handle, id_getYdc), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.IO.VLC> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getYdc", "()Lorg/jcodec/common/io/VLC;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Ydc setter: the argument travels as a stack-allocated JValue.
			[Register ("setYdc", "(Lorg/jcodec/common/io/VLC;)V", "GetSetYdc_Lorg_jcodec_common_io_VLC_Handler")]
			set {
				if (id_setYdc_Lorg_jcodec_common_io_VLC_ == IntPtr.Zero)
					id_setYdc_Lorg_jcodec_common_io_VLC_ = JNIEnv.GetMethodID (class_ref, "setYdc", "(Lorg/jcodec/common/io/VLC;)V");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setYdc_Lorg_jcodec_common_io_VLC_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setYdc", "(Lorg/jcodec/common/io/VLC;)V"), __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate slot for n_GetData.
		/// </summary>
		static Delegate cb_getData;
#pragma warning disable 0169
		/// <summary>
		/// Hands Java a newly allocated Java byte[] filled from GetData's result. Java gets a copy,
		/// so later writes on either side are not shared.
		/// </summary>
		static IntPtr n_GetData (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetData ());
		}
#pragma warning restore 0169

		static Delegate cb_setData_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Called when Java invokes setData on a peer. The Java array is copied into a managed
		/// byte[] and passed to SetData.
		/// </summary>
		static void n_SetData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Codecs.Mjpeg.CodedImage __this = global::Java.Lang.Object.GetObject<global::JCodec.Codecs.Mjpeg.CodedImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetData (p0);
			// After SetData returns, the managed array is copied back into the same Java array, so
			// changes the managed code made to the elements reach the Java caller. The copy-back
			// is skipped when no managed array was produced.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached IDs for getData and setData. As with the properties, they are used only when the
		/// object is exactly CodedImage.
		/// </summary>
		static IntPtr id_getData;
		static IntPtr id_setData_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='getData' and count(parameter)=0]"
		[Register ("getData", "()[B", "GetGetDataHandler")]
		public unsafe virtual byte[] GetData ()
		{
			// GetArray copies the Java array's elements into a new managed byte[] and consumes the
			// local reference the call returned. Changing the returned array therefore does not
			// change the Java object's data.
			if (id_getData == IntPtr.Zero)
				id_getData = JNIEnv.GetMethodID (class_ref, "getData", "()[B");
			try {

				// Virtual call for an exact CodedImage. A subclass calls Java's getData
				// nonvirtually so that an override calling base.GetData() does not recurse.
				if (GetType () == ThresholdType)
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getData), JniHandleOwnership.TransferLocalRef, typeof (byte));
				else
					return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getData", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']/method[@name='setData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setData", "([B)V", "GetSetData_arrayBHandler")]
		public unsafe virtual void SetData (byte[] p0)
		{
			// The ID is looked up once on class_ref.
			if (id_setData_arrayB == IntPtr.Zero)
				id_setData_arrayB = JNIEnv.GetMethodID (class_ref, "setData", "([B)V");
			// NewArray creates a Java byte[] holding a copy of p0's contents. Java sees this copy,
			// not p0 itself.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				// The Java array's handle is the single argument passed to setData.
				__args [0] = new JValue (native_p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setData_arrayB, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setData", "([B)V"), __args);
			} finally {
				// Once the call finishes, the Java array's elements are copied back into p0, and
				// then its local reference is deleted. The copy-back happens only this once. If
				// Java keeps the array and changes it later, those changes do not reach p0.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

	}
}

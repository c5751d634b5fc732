/*
 * Exposes a Java EBML master element to C# through JNI. Two properties read and write the Java
 * fields children and usedSize, the constructors create or adopt the Java object, and two methods
 * forward addChildElement and readNextChild to Java. Field, method and class IDs are looked up on
 * first use and kept in static fields shared by all instances. Each virtual method has a static n_
 * callback and a Get…Handler delegate factory, named in its Register attribute, through which a
 * call from Java reaches a C# override.
 */
using System;
using Android.Runtime;

namespace JCodec.Containers.Mkv.Ebml {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']"
	public partial class MasterElement : global::JCodec.Containers.Mkv.Ebml.Element {
		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']/field[@name='children']"
		[Register ("children")]
		public global::System.Collections.IList Children {
			// Each read builds a new JavaList wrapper around the Java ArrayList; TransferLocalRef
			// hands the local reference to that wrapper, so the caller must not free it.
			get {
				if (id_children == IntPtr.Zero)
					id_children = JNIEnv.GetFieldID (class_ref, "children", "Ljava/util/ArrayList;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_children);
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The field ID lookup is repeated here because the setter may run before the
				// getter ever has.
				if (id_children == IntPtr.Zero)
					id_children = JNIEnv.GetFieldID (class_ref, "children", "Ljava/util/ArrayList;");
			// The managed list is turned into a Java list local reference, which is freed in
			// finally once the field holds the object, so no local reference leaks even if
			// SetField throws.
			IntPtr native_value = JavaList.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, id_children, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		/// <summary>
		/// Cached JNI field ID for children, shared by every instance; IntPtr.Zero means not yet
		/// looked up.
		/// </summary>
		static IntPtr id_children;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']/field[@name='usedSize']"
		[Register ("usedSize")]
		protected long UsedSize {
			// Maps to the Java long field usedSize (JNI signature "J"); reads and writes go
			// straight to the Java object, so nothing is cached on the C# side.
			get {
				if (id_usedSize == IntPtr.Zero)
					id_usedSize = JNIEnv.GetFieldID (class_ref, "usedSize", "J");
				return JNIEnv.GetLongField (Handle, id_usedSize);
			}
			set {
				if (id_usedSize == IntPtr.Zero)
					id_usedSize = JNIEnv.GetFieldID (class_ref, "usedSize", "J");
				try {
					JNIEnv.SetField (Handle, id_usedSize, value);
				} finally {
				}
			}
		}
		static IntPtr id_usedSize;
		static IntPtr java_class_handle;

		/// <summary>
		/// FindClass fills java_class_handle on the first call and reuses it afterward, so every ID
		/// lookup in this class resolves against the same Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/containers/mkv/ebml/MasterElement", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the forwarding methods tell whether the runtime
		/// type is exactly MasterElement or a C# subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MasterElement); }
		}

		/// <summary>
		/// Wraps an existing Java reference, for example one returned from Java, without creating a
		/// new Java object.
		/// </summary>
		protected MasterElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_arrayB;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']/constructor[@name='MasterElement' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe MasterElement (byte[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists and this constructor is only
			// building its C# peer, so creating a second Java object is skipped.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// For a C# subclass the Java instance is created by the subclass's type and the
				// "([B)V" signature, so the subclass's own Java class is used instead of
				// MasterElement.
				if (GetType () != typeof (MasterElement)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "([B)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([B)V", __args);
					return;
				}
				// Only when the runtime type is exactly MasterElement is the cached <init>([B)V ID
				// used.
				if (id_ctor_arrayB == IntPtr.Zero)
					id_ctor_arrayB = JNIEnv.GetMethodID (class_ref, "<init>", "([B)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayB, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayB, __args);
			} finally {
				// Any changes the Java constructor made to the array are copied back into p0
				// before the local array reference is freed; with a null p0 there is nothing to
				// copy back or free.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created once and cached, so every Java registration of addChildElement
		/// shares the same callback.
		/// </summary>
		static Delegate GetAddChildElement_Lorg_jcodec_containers_mkv_ebml_Element_Handler ()
		{
			if (cb_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_ == null)
				cb_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChildElement_Lorg_jcodec_containers_mkv_ebml_Element_);
			return cb_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_;
		}

		/// <summary>
		/// Java calls land here. The Java this and argument handles are mapped to their C# peers
		/// without taking ownership, then the virtual AddChildElement runs, so a C# override is
		/// used.
		/// </summary>
		static void n_AddChildElement_Lorg_jcodec_containers_mkv_ebml_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mkv.Ebml.MasterElement __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.MasterElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mkv.Ebml.Element p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddChildElement (p0);
		}
#pragma warning restore 0169

		static IntPtr id_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']/method[@name='addChildElement' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mkv.ebml.Element']]"
		[Register ("addChildElement", "(Lorg/jcodec/containers/mkv/ebml/Element;)V", "GetAddChildElement_Lorg_jcodec_containers_mkv_ebml_Element_Handler")]
		public virtual unsafe void AddChildElement (global::JCodec.Containers.Mkv.Ebml.Element p0)
		{
			if (id_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_ == IntPtr.Zero)
				id_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_ = JNIEnv.GetMethodID (class_ref, "addChildElement", "(Lorg/jcodec/containers/mkv/ebml/Element;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// An exact MasterElement gets a normal virtual JNI call. A subclass gets a
				// non-virtual call on MasterElement's Java method; this way a C# override that
				// calls base reaches the Java code instead of being sent back to itself through
				// its n_ callback.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addChildElement_Lorg_jcodec_containers_mkv_ebml_Element_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addChildElement", "(Lorg/jcodec/containers/mkv/ebml/Element;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_readNextChild_Lorg_jcodec_containers_mkv_Reader_;
#pragma warning disable 0169
		static Delegate GetReadNextChild_Lorg_jcodec_containers_mkv_Reader_Handler ()
		{
			if (cb_readNextChild_Lorg_jcodec_containers_mkv_Reader_ == null)
				cb_readNextChild_Lorg_jcodec_containers_mkv_Reader_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReadNextChild_Lorg_jcodec_containers_mkv_Reader_);
			return cb_readNextChild_Lorg_jcodec_containers_mkv_Reader_;
		}

		static IntPtr n_ReadNextChild_Lorg_jcodec_containers_mkv_Reader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mkv.Ebml.MasterElement __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.MasterElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mkv.Reader p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Reader> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The C# result is converted to a local JNI reference so Java receives the element's
			// Java object.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ReadNextChild (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_readNextChild_Lorg_jcodec_containers_mkv_Reader_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']/method[@name='readNextChild' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mkv.Reader']]"
		[Register ("readNextChild", "(Lorg/jcodec/containers/mkv/Reader;)Lorg/jcodec/containers/mkv/ebml/Element;", "GetReadNextChild_Lorg_jcodec_containers_mkv_Reader_Handler")]
		public virtual unsafe global::JCodec.Containers.Mkv.Ebml.Element ReadNextChild (global::JCodec.Containers.Mkv.Reader p0)
		{
			if (id_readNextChild_Lorg_jcodec_containers_mkv_Reader_ == IntPtr.Zero)
				id_readNextChild_Lorg_jcodec_containers_mkv_Reader_ = JNIEnv.GetMethodID (class_ref, "readNextChild", "(Lorg/jcodec/containers/mkv/Reader;)Lorg/jcodec/containers/mkv/ebml/Element;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				global::JCodec.Containers.Mkv.Ebml.Element __ret;
				// The returned local reference passes to the new C# peer through TransferLocalRef;
				// the same virtual-versus-non-virtual choice as AddChildElement applies.
				if (((object) this).GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.Element> (JNIEnv.CallObjectMethod  (Handle, id_readNextChild_Lorg_jcodec_containers_mkv_Reader_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.Element> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readNextChild", "(Lorg/jcodec/containers/mkv/Reader;)Lorg/jcodec/containers/mkv/ebml/Element;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

	}
}

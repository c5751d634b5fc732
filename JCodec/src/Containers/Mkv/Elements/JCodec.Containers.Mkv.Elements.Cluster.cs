/*
 * Wraps the Java Cluster class, an EBML master element, so that C# can read and write its block
 * groups, prevsize, simple block content offsets and timecode fields. It can also build clusters
 * from lists of blocks and block groups, compare clusters, and query blocks by track number and
 * minimum or maximum timecodes. It follows the same scheme as MasterElement: static caches of JNI
 * IDs, constructors that either adopt an existing Java peer or create a new Java object, and
 * virtual methods paired with n_ callbacks so that Java can dispatch to C# overrides. C# lists are
 * converted into Java list local references before the constructor or Create calls Java, and those
 * references are freed in finally blocks afterward.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace JCodec.Containers.Mkv.Elements {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']"
	public partial class Cluster : global::JCodec.Containers.Mkv.Ebml.MasterElement, global::Java.Lang.IComparable {
		/// <summary>
		/// Satisfies IComparable for any Java object by narrowing to Cluster. A null argument or a
		/// non-Cluster argument returns 0, the default for int. A Cluster argument goes to the
		/// typed CompareTo, which calls Java compareTo.
		/// </summary>
		public int CompareTo (Java.Lang.Object another) {
			var __cls = another as JCodec.Containers.Mkv.Elements.Cluster;
			return __cls == null ? default (int) : CompareTo (__cls);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/field[@name='blockGroups']"
		[Register ("blockGroups")]
		public global::System.Collections.IList BlockGroups {
			// Each read returns a new JavaList wrapper over the Java List field, and that wrapper
			// takes ownership of the local reference.
			get {
				if (id_blockGroups == IntPtr.Zero)
					id_blockGroups = JNIEnv.GetFieldID (class_ref, "blockGroups", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_blockGroups);
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_blockGroups == IntPtr.Zero)
					id_blockGroups = JNIEnv.GetFieldID (class_ref, "blockGroups", "Ljava/util/List;");
			// The managed list becomes a Java list local reference and is freed after SetField,
			// because the Java field keeps the object alive from then on.
			IntPtr native_value = JavaList.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, id_blockGroups, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		static IntPtr id_blockGroups;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/field[@name='prevsize']"
		[Register ("prevsize")]
		public long Prevsize {
			// Reads and writes the Java long field prevsize directly; the field ID is looked up
			// once and cached in id_prevsize.
			get {
				if (id_prevsize == IntPtr.Zero)
					id_prevsize = JNIEnv.GetFieldID (class_ref, "prevsize", "J");
				return JNIEnv.GetLongField (Handle, id_prevsize);
			}
			set {
				if (id_prevsize == IntPtr.Zero)
					id_prevsize = JNIEnv.GetFieldID (class_ref, "prevsize", "J");
				try {
					JNIEnv.SetField (Handle, id_prevsize, value);
				} finally {
				}
			}
		}
		static IntPtr id_prevsize;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/field[@name='simpleBlockContentOffsets']"
		[Register ("simpleBlockContentOffsets")]
		public global::System.Collections.IList SimpleBlockContentOffsets {
			// The same list wrapping as BlockGroups, against the Java field
			// simpleBlockContentOffsets.
			get {
				if (id_simpleBlockContentOffsets == IntPtr.Zero)
					id_simpleBlockContentOffsets = JNIEnv.GetFieldID (class_ref, "simpleBlockContentOffsets", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, id_simpleBlockContentOffsets);
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_simpleBlockContentOffsets == IntPtr.Zero)
					id_simpleBlockContentOffsets = JNIEnv.GetFieldID (class_ref, "simpleBlockContentOffsets", "Ljava/util/List;");
			IntPtr native_value = JavaList.ToLocalJniHandle (value);
			try {
				JNIEnv.SetField (Handle, id_simpleBlockContentOffsets, native_value);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
			}
		}
		static IntPtr id_simpleBlockContentOffsets;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/field[@name='timecode']"
		[Register ("timecode")]
		public long Timecode {
			// Accesses the Java long field timecode; no C# copy is kept.
			get {
				if (id_timecode == IntPtr.Zero)
					id_timecode = JNIEnv.GetFieldID (class_ref, "timecode", "J");
				return JNIEnv.GetLongField (Handle, id_timecode);
			}
			set {
				if (id_timecode == IntPtr.Zero)
					id_timecode = JNIEnv.GetFieldID (class_ref, "timecode", "J");
				try {
					JNIEnv.SetField (Handle, id_timecode, value);
				} finally {
				}
			}
		}
		static IntPtr id_timecode;
		/// <summary>
		/// This handle is separate from MasterElement's, so Cluster's class_ref hides the base one
		/// and resolves the Cluster Java class.
		/// </summary>
		static IntPtr java_class_handle;

		/// <summary>
		/// All of Cluster's field and method IDs are looked up against this class reference, not
		/// against MasterElement's.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/containers/mkv/elements/Cluster", ref java_class_handle);
			}
		}

		/// <summary>
		/// With these overrides the inherited forwarding methods, such as AddChildElement, use
		/// Cluster as the threshold, so a Cluster instance gets direct virtual calls and only C#
		/// subclasses of Cluster get non-virtual ones.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Cluster); }
		}

		/// <summary>
		/// Adopts an existing Java reference without constructing a new Java object.
		/// </summary>
		protected Cluster (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_util_List_Ljava_util_List_JJ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/constructor[@name='Cluster' and count(parameter)=4 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mkv.elements.Block&gt;'] and parameter[2][@type='java.util.List&lt;org.jcodec.containers.mkv.elements.BlockGroup&gt;'] and parameter[3][@type='long'] and parameter[4][@type='long']]"
		[Register (".ctor", "(Ljava/util/List;Ljava/util/List;JJ)V", "")]
		public unsafe Cluster (System.Collections.Generic.IList<global::JCodec.Containers.Mkv.Elements.Block> p0, System.Collections.Generic.IList<global::JCodec.Containers.Mkv.Elements.BlockGroup> p1, long p2, long p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, for example one created
			// from Java, so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			// Both C# lists are turned into Java list local references before the constructor
			// call; they are freed in finally.
			IntPtr native_p0 = JavaList<global::JCodec.Containers.Mkv.Elements.Block>.ToLocalJniHandle (p0);
			IntPtr native_p1 = JavaList<global::JCodec.Containers.Mkv.Elements.BlockGroup>.ToLocalJniHandle (p1);
			try {
				// Four JNI arguments in the order of the "(Ljava/util/List;Ljava/util/List;JJ)V"
				// signature: the two list references, then the two long values.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// A C# subclass creates its own Java counterpart by type and signature instead of
				// the Cluster class.
				if (GetType () != typeof (Cluster)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/List;Ljava/util/List;JJ)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/List;Ljava/util/List;JJ)V", __args);
					return;
				}
				// The exact Cluster type uses the cached <init> ID with the four-argument
				// signature.
				if (id_ctor_Ljava_util_List_Ljava_util_List_JJ == IntPtr.Zero)
					id_ctor_Ljava_util_List_Ljava_util_List_JJ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/List;Ljava/util/List;JJ)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_List_Ljava_util_List_JJ, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_List_Ljava_util_List_JJ, __args);
			} finally {
				// Both local list references are freed however construction ends, including when
				// it throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_arrayB;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/constructor[@name='Cluster' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe Cluster (byte[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The same early return as the four-argument constructor, used when the Java peer
			// already exists.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (Cluster)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "([B)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "([B)V", __args);
					return;
				}
				if (id_ctor_arrayB == IntPtr.Zero)
					id_ctor_arrayB = JNIEnv.GetMethodID (class_ref, "<init>", "([B)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_arrayB, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_arrayB, __args);
			} finally {
				// Array contents that Java changed are copied back into p0, then the local array
				// reference is freed; a null p0 skips both steps.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_;
#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the delegate for Java-to-C# calls to compareTo on first request.
		/// </summary>
		static Delegate GetCompareTo_Lorg_jcodec_containers_mkv_elements_Cluster_Handler ()
		{
			if (cb_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_ == null)
				cb_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Lorg_jcodec_containers_mkv_elements_Cluster_);
			return cb_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_;
		}

		/// <summary>
		/// Resolves the C# peers of both Java Cluster handles without taking ownership and calls
		/// the virtual CompareTo, so a C# override decides the result that Java sees.
		/// </summary>
		static int n_CompareTo_Lorg_jcodec_containers_mkv_elements_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mkv.Elements.Cluster __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Elements.Cluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mkv.Elements.Cluster p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Elements.Cluster> (native_p0, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.CompareTo (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mkv.elements.Cluster']]"
		[Register ("compareTo", "(Lorg/jcodec/containers/mkv/elements/Cluster;)I", "GetCompareTo_Lorg_jcodec_containers_mkv_elements_Cluster_Handler")]
		public virtual unsafe int CompareTo (global::JCodec.Containers.Mkv.Elements.Cluster p0)
		{
			if (id_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_ == IntPtr.Zero)
				id_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Lorg/jcodec/containers/mkv/elements/Cluster;)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				int __ret;
				// An exact Cluster calls Java compareTo virtually. A C# subclass calls Cluster's
				// Java method non-virtually, so a base call from an override does not come back to
				// that override.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallIntMethod  (Handle, id_compareTo_Lorg_jcodec_containers_mkv_elements_Cluster_, __args);
				else
					__ret = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "compareTo", "(Lorg/jcodec/containers/mkv/elements/Cluster;)I"), __args);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_create_Ljava_util_List_Ljava_util_List_JJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/method[@name='create' and count(parameter)=4 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mkv.elements.Block&gt;'] and parameter[2][@type='java.util.List&lt;org.jcodec.containers.mkv.elements.BlockGroup&gt;'] and parameter[3][@type='long'] and parameter[4][@type='long']]"
		[Register ("create", "(Ljava/util/List;Ljava/util/List;JJ)Lorg/jcodec/containers/mkv/elements/Cluster;", "")]
		public static unsafe global::JCodec.Containers.Mkv.Elements.Cluster Create (System.Collections.Generic.IList<global::JCodec.Containers.Mkv.Elements.Block> p0, System.Collections.Generic.IList<global::JCodec.Containers.Mkv.Elements.BlockGroup> p1, long p2, long p3)
		{
			// Create is a static Java method, so its ID comes from GetStaticMethodID, and no
			// virtual or non-virtual choice is needed.
			if (id_create_Ljava_util_List_Ljava_util_List_JJ == IntPtr.Zero)
				id_create_Ljava_util_List_Ljava_util_List_JJ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Ljava/util/List;Ljava/util/List;JJ)Lorg/jcodec/containers/mkv/elements/Cluster;");
			// The lists are converted to Java list local references, the same way the
			// four-argument constructor does it.
			IntPtr native_p0 = JavaList<global::JCodec.Containers.Mkv.Elements.Block>.ToLocalJniHandle (p0);
			IntPtr native_p1 = JavaList<global::JCodec.Containers.Mkv.Elements.BlockGroup>.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// The Java factory's local reference is passed to the returned C# Cluster peer
				// through TransferLocalRef.
				global::JCodec.Containers.Mkv.Elements.Cluster __ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Elements.Cluster> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Ljava_util_List_Ljava_util_List_JJ, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Both argument list references are freed once the static call returns or throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate cb_getBlocksByTrackNumber_J;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java calls to getBlocksByTrackNumber, built once and reused.
		/// </summary>
		static Delegate GetGetBlocksByTrackNumber_JHandler ()
		{
			if (cb_getBlocksByTrackNumber_J == null)
				cb_getBlocksByTrackNumber_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_GetBlocksByTrackNumber_J);
			return cb_getBlocksByTrackNumber_J;
		}

		static IntPtr n_GetBlocksByTrackNumber_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::JCodec.Containers.Mkv.Elements.Cluster __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Elements.Cluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The C# override's list is converted back to a Java list local reference, because the
			// Java caller expects a java.util.List.
			return JavaList<global::JCodec.Containers.Mkv.Elements.BlockElement>.ToLocalJniHandle (__this.GetBlocksByTrackNumber (p0));
		}
#pragma warning restore 0169

		static IntPtr id_getBlocksByTrackNumber_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/method[@name='getBlocksByTrackNumber' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getBlocksByTrackNumber", "(J)Ljava/util/List;", "GetGetBlocksByTrackNumber_JHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::JCodec.Containers.Mkv.Elements.BlockElement> GetBlocksByTrackNumber (long p0)
		{
			if (id_getBlocksByTrackNumber_J == IntPtr.Zero)
				id_getBlocksByTrackNumber_J = JNIEnv.GetMethodID (class_ref, "getBlocksByTrackNumber", "(J)Ljava/util/List;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The returned Java List is wrapped as a typed JavaList of BlockElement that owns
				// the local reference. The call is virtual for an exact Cluster and non-virtual
				// for a C# subclass.
				if (((object) this).GetType () == ThresholdType)
					return JavaList<global::JCodec.Containers.Mkv.Elements.BlockElement>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getBlocksByTrackNumber_J, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::JCodec.Containers.Mkv.Elements.BlockElement>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBlocksByTrackNumber", "(J)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getMaxTimecode_I;
#pragma warning disable 0169
		static Delegate GetGetMaxTimecode_IHandler ()
		{
			if (cb_getMaxTimecode_I == null)
				cb_getMaxTimecode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetMaxTimecode_I);
			return cb_getMaxTimecode_I;
		}

		/// <summary>
		/// Maps the Java this handle to its C# peer and returns the virtual GetMaxTimecode result
		/// unchanged to Java.
		/// </summary>
		static long n_GetMaxTimecode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::JCodec.Containers.Mkv.Elements.Cluster __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Elements.Cluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetMaxTimecode (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getMaxTimecode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/method[@name='getMaxTimecode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getMaxTimecode", "(I)J", "GetGetMaxTimecode_IHandler")]
		public virtual unsafe long GetMaxTimecode (int p0)
		{
			if (id_getMaxTimecode_I == IntPtr.Zero)
				id_getMaxTimecode_I = JNIEnv.GetMethodID (class_ref, "getMaxTimecode", "(I)J");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				long __ret;
				// Passes the int argument p0 to Java getMaxTimecode and returns its long result;
				// subclasses reach Cluster's Java body through the non-virtual path.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallLongMethod  (Handle, id_getMaxTimecode_I, __args);
				else
					__ret = JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxTimecode", "(I)J"), __args);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_getMinTimecode_I;
#pragma warning disable 0169
		static Delegate GetGetMinTimecode_IHandler ()
		{
			if (cb_getMinTimecode_I == null)
				cb_getMinTimecode_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, long>) n_GetMinTimecode_I);
			return cb_getMinTimecode_I;
		}

		/// <summary>
		/// Maps the Java this handle to its C# peer and returns the virtual GetMinTimecode result
		/// unchanged to Java.
		/// </summary>
		static long n_GetMinTimecode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::JCodec.Containers.Mkv.Elements.Cluster __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Elements.Cluster> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetMinTimecode (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getMinTimecode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']/method[@name='getMinTimecode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getMinTimecode", "(I)J", "GetGetMinTimecode_IHandler")]
		public virtual unsafe long GetMinTimecode (int p0)
		{
			if (id_getMinTimecode_I == IntPtr.Zero)
				id_getMinTimecode_I = JNIEnv.GetMethodID (class_ref, "getMinTimecode", "(I)J");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				long __ret;
				// Passes p0 to Java getMinTimecode and returns the long result, with the same
				// virtual-versus-non-virtual choice as GetMaxTimecode.
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallLongMethod  (Handle, id_getMinTimecode_I, __args);
				else
					__ret = JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinTimecode", "(I)J"), __args);
				return __ret;
			} finally {
			}
		}

	}
}

/*
 * Binds a Java MKV remuxer class and its nested block comparator to .NET through JNI, so managed
 * code can build the Java object, read or replace its tree list field, and call mux and compare.
 * Each member looks up a JNI field or method ID on first use, caches it in a static, then packs
 * arguments into JValue arrays and calls through JNIEnv. Tree and Mux work on Handle, so they need
 * a fully constructed instance. The n_ static methods are entry points Java calls back into; they
 * turn raw handles back into managed objects before dispatching to the virtual members.
 */
using System;
using System.Collections;
using Android.Runtime;

namespace JCodec.Containers.Mkv {

	public partial class MKVRemuxer : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI field ID for the Java tree field, zero until the first get or set, and shared
		/// by both accessors.
		/// </summary>
		static IntPtr tree_jfieldId;

		[global::Android.Runtime.Register ("tree")]
		public global::System.Collections.IList Tree {
			get {
				if (tree_jfieldId == IntPtr.Zero)
					tree_jfieldId = JNIEnv.GetFieldID (class_ref, "tree", "Ljava/util/List;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, tree_jfieldId);
				// GetObjectField hands back a local reference, and TransferLocalRef gives it to
				// the wrapper so it is released there rather than left behind.
				return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (tree_jfieldId == IntPtr.Zero)
					tree_jfieldId = JNIEnv.GetFieldID (class_ref, "tree", "Ljava/util/List;");
				// The converted list is a local reference owned here, so it is deleted in the
				// finally block even when SetField throws; the Java field keeps its own reference
				// to the list.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, tree_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal  static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns that cached
				// class reference afterwards.
				return JNIEnv.FindClass ("org/jcodec/containers/mkv/MKVRemuxer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide in Mux whether a call goes through virtual or
		/// nonvirtual Java dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MKVRemuxer); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, taking the reference
		/// according to transfer.
		/// </summary>
		protected MKVRemuxer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_util_List_Ljava_nio_channels_FileChannel_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='MKVRemuxer']/constructor[@name='MKVRemuxer' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;org.jcodec.containers.mkv.ebml.MasterElement&gt;'] and parameter[2][@type='java.nio.channels.FileChannel']]"
		[Register (".ctor", "(Ljava/util/List;Ljava/nio/channels/FileChannel;)V", "")]
		public unsafe MKVRemuxer (global::System.Collections.Generic.IList<global::JCodec.Containers.Mkv.Ebml.MasterElement> p0, global::Java.Nio.Channels.FileChannel p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, for instance when Java
			// created it and the runtime attached it, so creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The local list reference is freed in the finally block on every path, including the
			// early return for subclasses.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::JCodec.Containers.Mkv.Ebml.MasterElement>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// For a managed subclass, instances are created by the subclass type and signature
				// so the Java peer matches the derived type rather than plain MKVRemuxer.
				if (((object) this).GetType () != typeof (MKVRemuxer)) {
				  SetHandle (
				      JNIEnv.StartCreateInstance (((object) this).GetType (), "(Ljava/util/List;Ljava/nio/channels/FileChannel;)V", __args),
				      JniHandleOwnership.TransferLocalRef);
				  JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/List;Ljava/nio/channels/FileChannel;)V", __args);
				  return;
				}

				// Only the exact MKVRemuxer type reaches here, using the cached constructor ID on
				// the Java class itself.
				if (id_ctor_Ljava_util_List_Ljava_nio_channels_FileChannel_ == IntPtr.Zero)
					id_ctor_Ljava_util_List_Ljava_nio_channels_FileChannel_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/List;Ljava/nio/channels/FileChannel;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_List_Ljava_nio_channels_FileChannel_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_List_Ljava_nio_channels_FileChannel_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		static Delegate cb_mux_Ljava_nio_channels_FileChannel_;
#pragma warning restore 0169

		/// <summary>
		/// Java calls this when mux runs on the Java side; the handles belong to the caller, hence
		/// DoNotTransfer, and calling the virtual Mux lets a managed override run.
		/// </summary>
		static void n_Mux_Ljava_nio_channels_FileChannel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mkv.MKVRemuxer __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.MKVRemuxer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Channels.FileChannel p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Channels.FileChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Mux (p0);
		}

		static IntPtr id_mux_Ljava_nio_channels_FileChannel_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='MKVRemuxer']/method[@name='mux' and count(parameter)=1 and parameter[1][@type='java.nio.channels.FileChannel']]"
		[Register ("mux", "(Ljava/nio/channels/FileChannel;)V", "GetMux_Ljava_nio_channels_FileChannel_Handler")]
		public virtual unsafe void Mux (global::Java.Nio.Channels.FileChannel p0)
		{
			if (id_mux_Ljava_nio_channels_FileChannel_ == IntPtr.Zero)
				id_mux_Ljava_nio_channels_FileChannel_ = JNIEnv.GetMethodID (class_ref, "mux", "(Ljava/nio/channels/FileChannel;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Example: if a class derived from MKVRemuxer overrides Mux and calls base.Mux,
				// GetType differs from ThresholdType, so the nonvirtual call runs the Java mux of
				// MKVRemuxer directly; a virtual call would reach the derived Java peer, which
				// calls back into the managed override and loops forever.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle,  id_mux_Ljava_nio_channels_FileChannel_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "mux", "(Ljava/nio/channels/FileChannel;)V"), __args);
			} finally {
			}
		}

		public partial class BlockComparator : global::Java.Lang.Object, global::Java.Util.IComparator {

			/// <summary>
			/// This class reference is cached apart from the outer class's handle, because the
			/// nested Java class is looked up under its own name.
			/// </summary>
			internal  static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/jcodec/containers/mkv/MKVRemuxer$BlockComparator", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (BlockComparator); }
			}

			protected BlockComparator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='MKVRemuxer$BlockComparator']/constructor[@name='MKVRemuxer.BlockComparator' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public BlockComparator ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same rule as the outer constructor: an existing Handle means the Java peer is
				// already attached.
				if (Handle != IntPtr.Zero)
					return;

				try {

					// A managed subclass is created through its own type with the no-argument
					// signature; the exact type uses the cached id_ctor below.
					if (((object) this).GetType () != typeof (BlockComparator)) {
					  SetHandle (
					      JNIEnv.StartCreateInstance (((object) this).GetType (), "()V"),
					      JniHandleOwnership.TransferLocalRef);
					  JNIEnv.FinishCreateInstance (Handle, "()V");
					  return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

#pragma warning disable 0169
			static Delegate cb_compare_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_;
#pragma warning restore 0169

			/// <summary>
			/// Java invokes this when the comparator's compare is called from Java, wrapping both
			/// elements without taking ownership and dispatching to the virtual Compare2.
			/// </summary>
			static int n_Compare2_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::JCodec.Containers.Mkv.MKVRemuxer.BlockComparator __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.MKVRemuxer.BlockComparator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::JCodec.Containers.Mkv.Ebml.Element p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.Element> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::JCodec.Containers.Mkv.Ebml.Element p1 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mkv.Ebml.Element> (native_p1, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.Compare2 (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Satisfies IComparator for general Java objects; the as casts mean an argument that
			/// is not an Element reaches Compare2 as null instead of throwing here.
			/// </summary>
			public int Compare (global::Java.Lang.Object lhs, global::Java.Lang.Object rhs)
			{
				return Compare2 (lhs as global::JCodec.Containers.Mkv.Ebml.Element, rhs as global::JCodec.Containers.Mkv.Ebml.Element);
			}

			static IntPtr id_compare_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='MKVRemuxer$BlockComparator']/method[@name='compare' and count(parameter)=2 and parameter[1][@type='org.jcodec.containers.mkv.ebml.Element'] and parameter[2][@type='org.jcodec.containers.mkv.ebml.Element']]"
			[Register ("compare", "(Lorg/jcodec/containers/mkv/ebml/Element;Lorg/jcodec/containers/mkv/ebml/Element;)I", "GetCompare2_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_Handler")]
			public virtual unsafe int Compare2 (global::JCodec.Containers.Mkv.Ebml.Element p0, global::JCodec.Containers.Mkv.Ebml.Element p1)
			{
				if (id_compare_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_ == IntPtr.Zero)
					id_compare_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_ = JNIEnv.GetMethodID (class_ref, "compare", "(Lorg/jcodec/containers/mkv/ebml/Element;Lorg/jcodec/containers/mkv/ebml/Element;)I");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					int __ret;
					// The same subclass check as in Mux picks virtual or nonvirtual dispatch, so
					// an override of Compare2 that calls the base version does not loop.
					if (((object) this).GetType () == ThresholdType)
						__ret = JNIEnv.CallIntMethod (Handle,  id_compare_Lorg_jcodec_containers_mkv_ebml_Element_Lorg_jcodec_containers_mkv_ebml_Element_, __args);
					else
						__ret = JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "compare", "(Lorg/jcodec/containers/mkv/ebml/Element;Lorg/jcodec/containers/mkv/ebml/Element;)I"), __args);
					// Per the comparator contract, a negative, zero or positive result orders p0
					// before, equal to, or after p1.
					return __ret;
				} finally {
				}
			}

		}

	}
}

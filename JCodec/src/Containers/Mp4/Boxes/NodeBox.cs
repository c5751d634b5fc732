/*
 * Lets C# code create, call and subclass the Java class org.jcodec.containers.mp4.boxes.NodeBox
 * through JNI. Each member looks up its Java method or field ID once, keeps it in a static field,
 * packs its arguments into a stack-allocated JValue array and calls the Java object behind Handle;
 * static members call the class directly. Instance calls compare GetType() with ThresholdType to
 * choose between a virtual call and a nonvirtual call pinned to ThresholdClass, so a managed
 * subclass that overrides a member does not loop back into itself. The n_ methods run the other
 * way: Java calls them with raw JNI references, and they wrap those references as managed peers
 * before calling the virtual C# member.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace JCodec.Containers.Mp4.Boxes
{
	public partial class NodeBox : global::JCodec.Containers.Mp4.Boxes.Box
	{
		/// <summary>
		/// Holds the JNI class reference that FindClass fills through its ref argument; it starts
		/// at zero, the first read of class_ref stores the reference here, and later reads reuse it
		/// instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/containers/mp4/boxes/NodeBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by every instance member below when the runtime type is a managed subclass: the
		/// call is made nonvirtually against this class, so the Java NodeBox implementation runs
		/// instead of a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared against GetType() in each instance call. Equal means the object is exactly
		/// NodeBox and a plain virtual JNI call is correct; anything else means a managed subclass,
		/// and the nonvirtual path is taken.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (NodeBox); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// JNI reference (TransferLocalRef) or leaves it with the caller (DoNotTransfer).
		/// </summary>
		protected NodeBox (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java constructor that takes another NodeBox; stays zero until the first
		/// direct NodeBox construction looks it up.
		/// </summary>
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_NodeBox_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/constructor[@name='NodeBox' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mp4.boxes.NodeBox']]"
		[Register (".ctor", "(Lorg/jcodec/containers/mp4/boxes/NodeBox;)V", "")]
		public unsafe NodeBox (global::JCodec.Containers.Mp4.Boxes.NodeBox p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so a nonzero Handle here means a Java peer is
			// already attached to this object; returning then avoids creating a second Java
			// instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One JValue slot per Java parameter; stack storage suffices because the JNI calls
				// below consume the arguments before the constructor returns.
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass needs a Java object of the Java class registered for that
				// subclass, not of plain NodeBox, so the instance is created from GetType() and
				// the constructor is matched by its JNI signature string.
				if (GetType () != typeof (NodeBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/NodeBox;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance allocates the object and returns a local reference that
					// SetHandle takes over; FinishCreateInstance then runs the Java constructor on
					// it with the same arguments, so both calls must name the same signature.
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/NodeBox;)V", __args);
					return;
				}

				// Direct NodeBox path: the constructor ID is looked up on the first such
				// construction and kept in the static field for later ones.
				if (id_ctor_Lorg_jcodec_containers_mp4_boxes_NodeBox_ == IntPtr.Zero)
					id_ctor_Lorg_jcodec_containers_mp4_boxes_NodeBox_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/NodeBox;)V");
				// TransferLocalRef lets SetHandle own the returned local reference, so no separate
				// DeleteLocalRef is needed.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_NodeBox_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_NodeBox_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the Java constructor taking a Header, cached the same way as the ID of the
		/// constructor above.
		/// </summary>
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/constructor[@name='NodeBox' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mp4.boxes.Header']]"
		[Register (".ctor", "(Lorg/jcodec/containers/mp4/boxes/Header;)V", "")]
		public unsafe NodeBox (global::JCodec.Containers.Mp4.Boxes.Header p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the NodeBox-argument constructor: an already attached Java peer ends
			// construction here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Subclass path, identical in order to the constructor above but with the Header
				// signature in both the start and finish calls.
				if (GetType () != typeof (NodeBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/Header;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/Header;)V", __args);
					return;
				}

				if (id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ == IntPtr.Zero)
					id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/Header;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, __args);
			} finally {
			}
		}

		static Delegate cb_addFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_;
#pragma warning disable 0169
		/// <summary>
		/// Called from Java with the JNI environment, the receiver and the argument; both
		/// references belong to the Java caller, hence DoNotTransfer, and the call goes through the
		/// virtual AddFirst so a C# override runs.
		/// </summary>
		static void n_AddFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mp4.Boxes.MovieHeaderBox p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.MovieHeaderBox> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddFirst (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of Java addFirst, resolved against class_ref on the first call and shared by
		/// every later call on any instance.
		/// </summary>
		static IntPtr id_addFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='addFirst' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mp4.boxes.MovieHeaderBox']]"
		[Register ("addFirst", "(Lorg/jcodec/containers/mp4/boxes/MovieHeaderBox;)V", "GetAddFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_Handler")]
		public virtual unsafe void AddFirst (global::JCodec.Containers.Mp4.Boxes.MovieHeaderBox p0)
		{
			if (id_addFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_ == IntPtr.Zero)
				id_addFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_ = JNIEnv.GetMethodID (class_ref, "addFirst", "(Lorg/jcodec/containers/mp4/boxes/MovieHeaderBox;)V");
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Exact NodeBox: a virtual call. Managed subclass: a nonvirtual call on
				// ThresholdClass, because a virtual call would enter the subclass's Java wrapper,
				// which calls back into the C# override, and an override calling base.AddFirst
				// would then loop. The nonvirtual branch looks its ID up on each call rather than
				// using the cached field.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addFirst_Lorg_jcodec_containers_mp4_boxes_MovieHeaderBox_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFirst", "(Lorg/jcodec/containers/mp4/boxes/MovieHeaderBox;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_add_Lorg_jcodec_containers_mp4_boxes_Box_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI-callable delegate for n_Add the first time it is requested and keeps it
		/// in cb_add, so later requests get the same delegate; the Register attribute on Add names
		/// this method.
		/// </summary>
		static Delegate GetAdd_Lorg_jcodec_containers_mp4_boxes_Box_Handler ()
		{
			if (cb_add_Lorg_jcodec_containers_mp4_boxes_Box_ == null)
				cb_add_Lorg_jcodec_containers_mp4_boxes_Box_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Add_Lorg_jcodec_containers_mp4_boxes_Box_);
			return cb_add_Lorg_jcodec_containers_mp4_boxes_Box_;
		}

		/// <summary>
		/// Callback for Java calls to add on a managed subclass; unwraps the receiver and the Box
		/// argument without taking ownership of their references and forwards to the virtual Add.
		/// </summary>
		static void n_Add_Lorg_jcodec_containers_mp4_boxes_Box_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mp4.Boxes.Box p0 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Add (p0);
		}
#pragma warning restore 0169

		static IntPtr id_add_Lorg_jcodec_containers_mp4_boxes_Box_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='add' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mp4.boxes.Box']]"
		[Register ("add", "(Lorg/jcodec/containers/mp4/boxes/Box;)V", "GetAdd_Lorg_jcodec_containers_mp4_boxes_Box_Handler")]
		public virtual unsafe void Add (global::JCodec.Containers.Mp4.Boxes.Box p0)
		{
			// Same pattern as AddFirst: cached ID, one-slot argument array, then a virtual or
			// nonvirtual call chosen by comparing GetType() with ThresholdType.
			if (id_add_Lorg_jcodec_containers_mp4_boxes_Box_ == IntPtr.Zero)
				id_add_Lorg_jcodec_containers_mp4_boxes_Box_ = JNIEnv.GetMethodID (class_ref, "add", "(Lorg/jcodec/containers/mp4/boxes/Box;)V");
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_add_Lorg_jcodec_containers_mp4_boxes_Box_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(Lorg/jcodec/containers/mp4/boxes/Box;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_removeChildren_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Reverse path for removeChildren: the Java String array is copied into a new managed
		/// array, the C# method runs on it, and element changes are copied back into the Java array
		/// so the Java caller sees them.
		/// </summary>
		static void n_RemoveChildren_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java array gives a null managed array, which is why the copy back below
			// checks p0 first.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.RemoveChildren (p0);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeChildren_arrayLjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='removeChildren' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
		[Register ("removeChildren", "([Ljava/lang/String;)V", "GetRemoveChildren_arrayLjava_lang_String_Handler")]
		public virtual unsafe void RemoveChildren (params string[] p0)
		{
			if (id_removeChildren_arrayLjava_lang_String_ == IntPtr.Zero)
				id_removeChildren_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeChildren", "([Ljava/lang/String;)V");
			// Builds a Java String[] local reference from the params array; for example
			// RemoveChildren("a", "b") yields a two-element Java array. An explicit null array
			// skips the copy-back and cleanup in finally.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeChildren_arrayLjava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeChildren", "([Ljava/lang/String;)V"), __args);
			} finally {
				// Runs even when the Java call throws: Java may have changed elements, so they are
				// copied back into p0 before the local reference is released; without
				// DeleteLocalRef each call would leave a JNI local reference alive.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_replace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_;
#pragma warning disable 0169
		/// <summary>
		/// Callback for Java calls to replace on a managed subclass; the String argument becomes a
		/// managed string and the Box its peer, neither taking ownership of the JNI reference.
		/// </summary>
		static void n_Replace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mp4.Boxes.Box p1 = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Replace (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_replace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='replace' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.jcodec.containers.mp4.boxes.Box']]"
		[Register ("replace", "(Ljava/lang/String;Lorg/jcodec/containers/mp4/boxes/Box;)V", "GetReplace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_Handler")]
		public virtual unsafe void Replace (string p0, global::JCodec.Containers.Mp4.Boxes.Box p1)
		{
			if (id_replace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_ == IntPtr.Zero)
				id_replace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_ = JNIEnv.GetMethodID (class_ref, "replace", "(Ljava/lang/String;Lorg/jcodec/containers/mp4/boxes/Box;)V");
			// The managed string becomes a new Java String local reference owned by this method,
			// so finally releases it even when the Java call throws; p1 needs no such step because
			// JValue reads the handle of its existing peer.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Two slots in Java parameter order: the string first, then the Box.
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_replace_Ljava_lang_String_Lorg_jcodec_containers_mp4_boxes_Box_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "replace", "(Ljava/lang/String;Lorg/jcodec/containers/mp4/boxes/Box;)V"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_doWrite_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// DoWrite overrides a protected member of Box, and this handler lets Java reach a C#
		/// override of it; the delegate is created once and cached in cb_doWrite.
		/// </summary>
		static Delegate GetDoWrite_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_doWrite_Ljava_nio_ByteBuffer_ == null)
				cb_doWrite_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DoWrite_Ljava_nio_ByteBuffer_);
			return cb_doWrite_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Wraps the incoming buffer reference as a ByteBuffer peer without owning it and calls the
		/// virtual DoWrite, so an override writes into the same Java buffer the caller passed.
		/// </summary>
		static void n_DoWrite_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DoWrite (p0);
		}
#pragma warning restore 0169

		static IntPtr id_doWrite_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='doWrite' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("doWrite", "(Ljava/nio/ByteBuffer;)V", "GetDoWrite_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void DoWrite (global::Java.Nio.ByteBuffer p0)
		{
			// Same lookup-and-dispatch steps as the public members, applied to the protected
			// override of DoWrite.
			if (id_doWrite_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_doWrite_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "doWrite", "(Ljava/nio/ByteBuffer;)V");
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// A managed subclass calling base.DoWrite reaches the nonvirtual branch, which
				// runs the Java NodeBox doWrite on the same buffer.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_doWrite_Ljava_nio_ByteBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doWrite", "(Ljava/nio/ByteBuffer;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_dump_Ljava_lang_StringBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate Java uses to reach a C# override of Dump.
		/// </summary>
		static Delegate GetDump_Ljava_lang_StringBuilder_Handler ()
		{
			if (cb_dump_Ljava_lang_StringBuilder_ == null)
				cb_dump_Ljava_lang_StringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Dump_Ljava_lang_StringBuilder_);
			return cb_dump_Ljava_lang_StringBuilder_;
		}

		/// <summary>
		/// Wraps the receiver and the StringBuilder without owning their references, then calls the
		/// virtual Dump.
		/// </summary>
		static void n_Dump_Ljava_lang_StringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.StringBuilder p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Dump (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of Java dump(StringBuilder), cached on first use.
		/// </summary>
		static IntPtr id_dump_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='dump' and count(parameter)=1 and parameter[1][@type='java.lang.StringBuilder']]"
		[Register ("dump", "(Ljava/lang/StringBuilder;)V", "GetDump_Ljava_lang_StringBuilder_Handler")]
		public virtual unsafe void Dump (global::Java.Lang.StringBuilder p0)
		{
			if (id_dump_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_dump_Ljava_lang_StringBuilder_ = JNIEnv.GetMethodID (class_ref, "dump", "(Ljava/lang/StringBuilder;)V");
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// The StringBuilder is a Java object, so text appended on the Java side is visible
				// through the same peer after the call; for a managed subclass the call is pinned
				// to NodeBox's dump.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dump_Ljava_lang_StringBuilder_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dump", "(Ljava/lang/StringBuilder;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_dumpBoxes_Ljava_lang_StringBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy delegate creation as the other handlers, for the protected DumpBoxes.
		/// </summary>
		static Delegate GetDumpBoxes_Ljava_lang_StringBuilder_Handler ()
		{
			if (cb_dumpBoxes_Ljava_lang_StringBuilder_ == null)
				cb_dumpBoxes_Ljava_lang_StringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DumpBoxes_Ljava_lang_StringBuilder_);
			return cb_dumpBoxes_Ljava_lang_StringBuilder_;
		}

		/// <summary>
		/// Callback for Java calls to dumpBoxes on a managed subclass; forwards the unwrapped
		/// StringBuilder to the virtual DumpBoxes.
		/// </summary>
		static void n_DumpBoxes_Ljava_lang_StringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.StringBuilder p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DumpBoxes (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of Java dumpBoxes, shared by all instances once looked up.
		/// </summary>
		static IntPtr id_dumpBoxes_Ljava_lang_StringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='dumpBoxes' and count(parameter)=1 and parameter[1][@type='java.lang.StringBuilder']]"
		[Register ("dumpBoxes", "(Ljava/lang/StringBuilder;)V", "GetDumpBoxes_Ljava_lang_StringBuilder_Handler")]
		protected virtual unsafe void DumpBoxes (global::Java.Lang.StringBuilder p0)
		{
			if (id_dumpBoxes_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_dumpBoxes_Ljava_lang_StringBuilder_ = JNIEnv.GetMethodID (class_ref, "dumpBoxes", "(Ljava/lang/StringBuilder;)V");
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Dispatch choice as in Dump; a subclass calling base.DumpBoxes ends up in Java
				// NodeBox's dumpBoxes.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dumpBoxes_Ljava_lang_StringBuilder_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dumpBoxes", "(Ljava/lang/StringBuilder;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Static member: there is no GetType() comparison because static Java methods are not
		/// overridden, so the call always targets class_ref.
		/// </summary>
		static IntPtr id_newBox_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='newBox' and count(parameter)=2 and parameter[1][@type='org.jcodec.containers.mp4.boxes.Header'] and parameter[2][@type='org.jcodec.containers.mp4.boxes.BoxFactory']]"
		[Register ("newBox", "(Lorg/jcodec/containers/mp4/boxes/Header;Lorg/jcodec/containers/mp4/boxes/BoxFactory;)Lorg/jcodec/containers/mp4/boxes/Box;", "")]
		public static unsafe global::JCodec.Containers.Mp4.Boxes.Box NewBox (global::JCodec.Containers.Mp4.Boxes.Header p0, global::JCodec.Containers.Mp4.Boxes.BoxFactory p1)
		{
			// Uses GetStaticMethodID, since newBox is static in Java; the ID is cached like the
			// instance ones.
			if (id_newBox_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_ == IntPtr.Zero)
				id_newBox_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_ = JNIEnv.GetStaticMethodID (class_ref, "newBox", "(Lorg/jcodec/containers/mp4/boxes/Header;Lorg/jcodec/containers/mp4/boxes/BoxFactory;)Lorg/jcodec/containers/mp4/boxes/Box;");
			try {
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The returned local reference goes to GetObject with TransferLocalRef, which
				// takes ownership; the result is a managed Box peer, or null when Java returns
				// null.
				global::JCodec.Containers.Mp4.Boxes.Box __ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newBox_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_parse_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for n_Parse on first request and returns the cached one afterwards.
		/// </summary>
		static Delegate GetParse_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_parse_Ljava_nio_ByteBuffer_ == null)
				cb_parse_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_nio_ByteBuffer_);
			return cb_parse_Ljava_nio_ByteBuffer_;
		}

		/// <summary>
		/// Callback for Java calls to parse on a managed subclass; the buffer reference stays owned
		/// by Java and is passed to the virtual Parse.
		/// </summary>
		static void n_Parse_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of Java parse(ByteBuffer), cached on first use.
		/// </summary>
		static IntPtr id_parse_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("parse", "(Ljava/nio/ByteBuffer;)V", "GetParse_Ljava_nio_ByteBuffer_Handler")]
		public override unsafe void Parse (global::Java.Nio.ByteBuffer p0)
		{
			if (id_parse_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_parse_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/nio/ByteBuffer;)V");
			try {
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Parse overrides Box's member; for a managed subclass the nonvirtual call runs
				// NodeBox's Java parse, so a base.Parse call from an override does not recurse.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_parse_Ljava_nio_ByteBuffer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/nio/ByteBuffer;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the static Java parseBox, resolved with GetStaticMethodID once.
		/// </summary>
		static IntPtr id_parseBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='parseBox' and count(parameter)=3 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='org.jcodec.containers.mp4.boxes.Header'] and parameter[3][@type='org.jcodec.containers.mp4.boxes.BoxFactory']]"
		[Register ("parseBox", "(Ljava/nio/ByteBuffer;Lorg/jcodec/containers/mp4/boxes/Header;Lorg/jcodec/containers/mp4/boxes/BoxFactory;)Lorg/jcodec/containers/mp4/boxes/Box;", "")]
		public static unsafe global::JCodec.Containers.Mp4.Boxes.Box ParseBox (global::Java.Nio.ByteBuffer p0, global::JCodec.Containers.Mp4.Boxes.Header p1, global::JCodec.Containers.Mp4.Boxes.BoxFactory p2)
		{
			if (id_parseBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_ == IntPtr.Zero)
				id_parseBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_ = JNIEnv.GetStaticMethodID (class_ref, "parseBox", "(Ljava/nio/ByteBuffer;Lorg/jcodec/containers/mp4/boxes/Header;Lorg/jcodec/containers/mp4/boxes/BoxFactory;)Lorg/jcodec/containers/mp4/boxes/Box;");
			try {
				JValue *__args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// Three arguments in Java order (ByteBuffer, Header, BoxFactory); the returned
				// reference follows the same ownership rule as in NewBox.
				global::JCodec.Containers.Mp4.Boxes.Box __ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parseBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_Header_Lorg_jcodec_containers_mp4_boxes_BoxFactory_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the static parseChildBox; the C# member is protected, so only this class
		/// and its subclasses can call it.
		/// </summary>
		static IntPtr id_parseChildBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_BoxFactory_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='parseChildBox' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='org.jcodec.containers.mp4.boxes.BoxFactory']]"
		[Register ("parseChildBox", "(Ljava/nio/ByteBuffer;Lorg/jcodec/containers/mp4/boxes/BoxFactory;)Lorg/jcodec/containers/mp4/boxes/Box;", "")]
		protected static unsafe global::JCodec.Containers.Mp4.Boxes.Box ParseChildBox (global::Java.Nio.ByteBuffer p0, global::JCodec.Containers.Mp4.Boxes.BoxFactory p1)
		{
			if (id_parseChildBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_BoxFactory_ == IntPtr.Zero)
				id_parseChildBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_BoxFactory_ = JNIEnv.GetStaticMethodID (class_ref, "parseChildBox", "(Ljava/nio/ByteBuffer;Lorg/jcodec/containers/mp4/boxes/BoxFactory;)Lorg/jcodec/containers/mp4/boxes/Box;");
			try {
				JValue *__args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The result is wrapped with TransferLocalRef, giving a Box peer or null.
				global::JCodec.Containers.Mp4.Boxes.Box __ret = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.Box> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parseChildBox_Ljava_nio_ByteBuffer_Lorg_jcodec_containers_mp4_boxes_BoxFactory_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		/// <summary>
		/// JNI field ID of the Java instance field factory; the getter and setter share it, and
		/// whichever runs first performs the lookup.
		/// </summary>
		static IntPtr factory_jfieldId;
		[Register ("factory")]
		protected global::JCodec.Containers.Mp4.Boxes.BoxFactory Factory {
			get {
				if (factory_jfieldId == IntPtr.Zero)
					factory_jfieldId = JNIEnv.GetFieldID (class_ref, "factory", "Lorg/jcodec/containers/mp4/boxes/BoxFactory;");
				// GetObjectField returns a new local reference on each read, which GetObject takes
				// over; a null Java field gives a null BoxFactory.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, factory_jfieldId);
				return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.BoxFactory> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (factory_jfieldId == IntPtr.Zero)
					factory_jfieldId = JNIEnv.GetFieldID (class_ref, "factory", "Lorg/jcodec/containers/mp4/boxes/BoxFactory;");
				// ToLocalJniHandle makes a fresh local reference for value, which is deleted in
				// finally whether or not SetField throws; the field keeps its own reference to the
				// object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, factory_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getBoxes;
#pragma warning disable 0169
		/// <summary>
		/// Uses Func rather than Action because getBoxes returns a reference; the delegate is
		/// created once and cached.
		/// </summary>
		static Delegate GetGetBoxesHandler ()
		{
			if (cb_getBoxes == null)
				cb_getBoxes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoxes);
			return cb_getBoxes;
		}

		/// <summary>
		/// Callback for Java calls to getBoxes on a managed subclass; the C# Boxes list is turned
		/// into a Java List local reference and returned to the Java caller.
		/// </summary>
		static IntPtr n_GetBoxes (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Boxes.NodeBox __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.NodeBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::JCodec.Containers.Mp4.Boxes.Box>.ToLocalJniHandle (__this.Boxes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID of Java getBoxes(), cached on first read of Boxes.
		/// </summary>
		static IntPtr id_getBoxes;
		public virtual unsafe global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Boxes.Box> Boxes {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']/method[@name='getBoxes' and count(parameter)=0]"
			[Register ("getBoxes", "()Ljava/util/List;", "GetGetBoxesHandler")]
			get {
				if (id_getBoxes == IntPtr.Zero)
					id_getBoxes = JNIEnv.GetMethodID (class_ref, "getBoxes", "()Ljava/util/List;");
				try {

					// The returned java.util.List local reference is wrapped as an IList<Box> by
					// JavaList, which takes ownership of it; for a managed subclass the call is
					// pinned to NodeBox's getBoxes.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Boxes.Box>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getBoxes), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Boxes.Box>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoxes", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}

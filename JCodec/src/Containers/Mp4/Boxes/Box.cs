/*
 * Binds the Java MP4 box class org/jcodec/containers/mp4/boxes/Box to managed code through JNI, so
 * .NET code can create boxes, read their header and four-character code, dump, write and search
 * them. Each instance method looks up its Java method ID once, caches it in a static field, then
 * calls through Handle. Methods prefixed n_ run the other way: Java invokes them and they forward
 * to the managed member on the wrapper that GetObject finds for the incoming reference. Instance
 * calls choose between a virtual and a nonvirtual Java call using ThresholdType, so a managed
 * subclass that overrides a member does not loop back into itself. The static search helpers turn
 * the managed path array into a Java String[] for the duration of one call.
 */
using System;
using Android.Runtime;

namespace JCodec.Containers.Mp4.Boxes
{
	public abstract partial class Box : Java.Lang.Object
	{
		/// <summary>
		/// Global class reference filled in by JNIEnv.FindClass on the first access to class_ref
		/// and reused after that; it is shared with the rest of the assembly because it is
		/// internal.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Constructor IDs start as IntPtr.Zero and are resolved on first use. They are only used
		/// when the exact managed type is Box.
		/// </summary>
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_;
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_;
		static Delegate cb_getFourcc;
		static IntPtr id_getFourcc;
		static Delegate cb_getHeader;
		static IntPtr id_getHeader;
		static IntPtr id_as_Ljava_lang_Class_Lorg_jcodec_containers_mp4_boxes_LeafBox_;
		static Delegate cb_doWrite_Ljava_nio_ByteBuffer_;
		static Delegate cb_dump_Ljava_lang_StringBuilder_;
		static IntPtr id_dump_Ljava_lang_StringBuilder_;
		static IntPtr id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_Ljava_lang_Class_arrayLjava_lang_String_;
		static IntPtr id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_arrayLjava_lang_String_;
		static IntPtr id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_Ljava_lang_Class_arrayLjava_lang_String_;
		static IntPtr id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_arrayLjava_lang_String_;
		static Delegate cb_parse_Ljava_nio_ByteBuffer_;
		static Delegate cb_write_Ljava_nio_ByteBuffer_;
		static IntPtr id_write_Ljava_nio_ByteBuffer_;

		/// <summary>
		/// Java reaches a managed implementation of this through n_DoWrite_Ljava_nio_ByteBuffer_;
		/// each concrete subclass supplies the body that puts its payload into the buffer.
		/// </summary>
		[Register("doWrite", "(Ljava/nio/ByteBuffer;)V", "GetDoWrite_Ljava_nio_ByteBuffer_Handler")]
		protected abstract void DoWrite(Java.Nio.ByteBuffer buffer);

		/// <summary>
		/// Java reaches a managed implementation of this through n_Parse_Ljava_nio_ByteBuffer_,
		/// which wraps the incoming ByteBuffer without taking ownership of it.
		/// </summary>
		[Register("parse", "(Ljava/nio/ByteBuffer;)V", "GetParse_Ljava_nio_ByteBuffer_Handler")]
		public abstract void Parse(Java.Nio.ByteBuffer buffer);

		/// <summary>
		/// Every static call and every ID lookup in this class resolves against this reference.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("org/jcodec/containers/mp4/boxes/Box", ref java_class_handle); }
		}

		/// <summary>
		/// The Java class that nonvirtual calls are bound to when the runtime type is a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(Box); }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer value decides whether this wrapper takes
		/// over and later releases the JNI reference.
		/// </summary>
		protected Box(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java Box from a Header through the two-phase
		/// StartCreateInstance/FinishCreateInstance sequence. SetHandle runs between the two
		/// phases, so the managed peer is bound before the Java constructor body executes.
		/// </summary>
		[Register(".ctor", "(Lorg/jcodec/containers/mp4/boxes/Header;)V", "")]
		public unsafe Box(Header header) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the peer was already bound before this constructor body ran,
			// so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(header);
			// For a managed subclass, the Java object is built from that subclass's own Java peer
			// type, found by GetType() and the signature string, rather than from Box. This lets
			// Java see the overriding class.
			if (GetType() != typeof(Box))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lorg/jcodec/containers/mp4/boxes/Header;)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Lorg/jcodec/containers/mp4/boxes/Header;)V", args);
				return;
			}

			// Only reached when the exact type is Box. The constructor ID is cached so later
			// constructions skip GetMethodID.
			if (id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ == IntPtr.Zero)
				id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/Header;)V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, args);
		}

		/// <summary>
		/// Same construction path as the Header constructor, but the Java constructor receives
		/// another Box. What it copies from it is decided on the Java side.
		/// </summary>
		[Register(".ctor", "(Lorg/jcodec/containers/mp4/boxes/Box;)V", "")]
		public unsafe Box(Box other) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(other);
			if (GetType() != typeof(Box))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lorg/jcodec/containers/mp4/boxes/Box;)V", args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Lorg/jcodec/containers/mp4/boxes/Box;)V", args);
				return;
			}

			if (id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_ == IntPtr.Zero)
				id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/Box;)V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_, args);
		}

		/// <summary>
		/// Callback for Java's getFourcc. DoNotTransfer leaves the caller's reference alone, and
		/// NewString hands Java a fresh local string built from the managed property.
		/// </summary>
		static IntPtr n_GetFourcc(IntPtr jnienv, IntPtr native__this)
		{
			Box self = Java.Lang.Object.GetObject<Box>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(self.Fourcc);
		}

		public virtual string Fourcc
		{
			[Register("getFourcc", "()Ljava/lang/String;", "GetGetFourccHandler")]
			get
			{
				if (id_getFourcc == IntPtr.Zero)
					id_getFourcc = JNIEnv.GetMethodID(class_ref, "getFourcc", "()Ljava/lang/String;");

				// When the object is exactly a Box, a normal virtual call is made. A managed
				// subclass instead calls Box's Java implementation nonvirtually, because a virtual
				// call would dispatch back to the managed override and recurse. TransferLocalRef
				// frees the returned local string reference once it has been converted.
				if (GetType() == ThresholdType)
					return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getFourcc), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getFourcc", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback for Java's getHeader. It returns a new local reference to the managed
		/// property's Java object, which the JVM caller then owns.
		/// </summary>
		static IntPtr n_GetHeader(IntPtr jnienv, IntPtr native__this)
		{
			Box self = Java.Lang.Object.GetObject<Box>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(self.Header);
		}

		public virtual Header Header
		{
			[Register("getHeader", "()Lorg/jcodec/containers/mp4/boxes/Header;", "GetGetHeaderHandler")]
			get
			{
				if (id_getHeader == IntPtr.Zero)
					id_getHeader = JNIEnv.GetMethodID(class_ref, "getHeader", "()Lorg/jcodec/containers/mp4/boxes/Header;");

				// Uses the same virtual-or-nonvirtual choice as Fourcc. The Header wrapper takes
				// ownership of the local reference that the call returns.
				if (GetType() == ThresholdType)
					return Java.Lang.Object.GetObject<Header>(JNIEnv.CallObjectMethod(Handle, id_getHeader), JniHandleOwnership.TransferLocalRef);
				return Java.Lang.Object.GetObject<Header>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHeader", "()Lorg/jcodec/containers/mp4/boxes/Header;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static pass-through to Java's as(Class, LeafBox). The result is typed as Box in Java but
		/// surfaces here as Java.Lang.Object, so callers cast it themselves.
		/// </summary>
		[Register("as", "(Ljava/lang/Class;Lorg/jcodec/containers/mp4/boxes/LeafBox;)Lorg/jcodec/containers/mp4/boxes/Box;", "")]
		public static unsafe Java.Lang.Object As(Java.Lang.Class type, LeafBox box)
		{
			if (id_as_Ljava_lang_Class_Lorg_jcodec_containers_mp4_boxes_LeafBox_ == IntPtr.Zero)
				id_as_Ljava_lang_Class_Lorg_jcodec_containers_mp4_boxes_LeafBox_ = JNIEnv.GetStaticMethodID(class_ref, "as", "(Ljava/lang/Class;Lorg/jcodec/containers/mp4/boxes/LeafBox;)Lorg/jcodec/containers/mp4/boxes/Box;");

			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(type);
			args[1] = new JValue(box);
			return Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallStaticObjectMethod(class_ref, id_as_Ljava_lang_Class_Lorg_jcodec_containers_mp4_boxes_LeafBox_, args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Java-to-managed bridge for doWrite. Neither reference is owned here, so both are wrapped
		/// with DoNotTransfer.
		/// </summary>
		static void n_DoWrite_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			Box self = Java.Lang.Object.GetObject<Box>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Nio.ByteBuffer buffer = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer>(native_buffer, JniHandleOwnership.DoNotTransfer);
			self.DoWrite(buffer);
		}

		/// <summary>
		/// Java-to-managed bridge for dump, forwarding the caller's StringBuilder to the managed
		/// Dump.
		/// </summary>
		static void n_Dump_Ljava_lang_StringBuilder_(IntPtr jnienv, IntPtr native__this, IntPtr native_sb)
		{
			Box self = Java.Lang.Object.GetObject<Box>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.StringBuilder sb = Java.Lang.Object.GetObject<Java.Lang.StringBuilder>(native_sb, JniHandleOwnership.DoNotTransfer);
			self.Dump(sb);
		}

		/// <summary>
		/// Appends this box's text form to sb through Java's dump, using the same threshold
		/// dispatch as Write.
		/// </summary>
		[Register("dump", "(Ljava/lang/StringBuilder;)V", "GetDump_Ljava_lang_StringBuilder_Handler")]
		protected virtual unsafe void Dump(Java.Lang.StringBuilder sb)
		{
			if (id_dump_Ljava_lang_StringBuilder_ == IntPtr.Zero)
				id_dump_Ljava_lang_StringBuilder_ = JNIEnv.GetMethodID(class_ref, "dump", "(Ljava/lang/StringBuilder;)V");

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(sb);
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_dump_Ljava_lang_StringBuilder_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "dump", "(Ljava/lang/StringBuilder;)V"), args);
		}

		/// <summary>
		/// Calls Java's findAll with a class filter and a path of box names. The result arrives as
		/// Object[], so elements need casting to the requested type.
		/// </summary>
		[Register("findAll", "(Lorg/jcodec/containers/mp4/boxes/Box;Ljava/lang/Class;[Ljava/lang/String;)[Ljava/lang/Object;", "")]
		public static unsafe Java.Lang.Object[] FindAll(Box box, Java.Lang.Class type, params string[] path)
		{
			if (id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_Ljava_lang_Class_arrayLjava_lang_String_ == IntPtr.Zero)
				id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_Ljava_lang_Class_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "findAll", "(Lorg/jcodec/containers/mp4/boxes/Box;Ljava/lang/Class;[Ljava/lang/String;)[Ljava/lang/Object;");

			// The managed strings are copied into a new Java String[] local reference that must be
			// freed after the call.
			IntPtr native_path = JNIEnv.NewArray(path);
			try
			{
				JValue* args = stackalloc JValue[3];
				args[0] = new JValue(box);
				args[1] = new JValue(type);
				args[2] = new JValue(native_path);
				// GetArray turns the returned Java array into managed wrappers and takes over its
				// local reference.
				return (Java.Lang.Object[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_Ljava_lang_Class_arrayLjava_lang_String_, args), JniHandleOwnership.TransferLocalRef, typeof(Java.Lang.Object));
			}
			finally
			{
				// Cleanup runs even when the Java call throws. Java's version of the array is
				// copied back into path before the local reference is deleted. Skipping the delete
				// would leave a local reference alive until the native frame ends.
				if (path != null)
				{
					JNIEnv.CopyArray(native_path, path);
					JNIEnv.DeleteLocalRef(native_path);
				}
			}
		}

		/// <summary>
		/// Same as the overload above but with no class filter, returning Box wrappers directly.
		/// </summary>
		[Register("findAll", "(Lorg/jcodec/containers/mp4/boxes/Box;[Ljava/lang/String;)[Lorg/jcodec/containers/mp4/boxes/Box;", "")]
		public static unsafe Box[] FindAll(Box box, params string[] path)
		{
			if (id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_arrayLjava_lang_String_ == IntPtr.Zero)
				id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "findAll", "(Lorg/jcodec/containers/mp4/boxes/Box;[Ljava/lang/String;)[Lorg/jcodec/containers/mp4/boxes/Box;");

			IntPtr native_path = JNIEnv.NewArray(path);
			try
			{
				JValue* args = stackalloc JValue[2];
				args[0] = new JValue(box);
				args[1] = new JValue(native_path);
				return (Box[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_findAll_Lorg_jcodec_containers_mp4_boxes_Box_arrayLjava_lang_String_, args), JniHandleOwnership.TransferLocalRef, typeof(Box));
			}
			finally
			{
				if (path != null)
				{
					JNIEnv.CopyArray(native_path, path);
					JNIEnv.DeleteLocalRef(native_path);
				}
			}
		}

		/// <summary>
		/// Like FindAll with a class filter, but starts from a NodeBox and returns a single Java
		/// object instead of an array.
		/// </summary>
		[Register("findFirst", "(Lorg/jcodec/containers/mp4/boxes/NodeBox;Ljava/lang/Class;[Ljava/lang/String;)Ljava/lang/Object;", "")]
		public static unsafe Java.Lang.Object FindFirst(NodeBox box, Java.Lang.Class type, params string[] path)
		{
			if (id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_Ljava_lang_Class_arrayLjava_lang_String_ == IntPtr.Zero)
				id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_Ljava_lang_Class_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "findFirst", "(Lorg/jcodec/containers/mp4/boxes/NodeBox;Ljava/lang/Class;[Ljava/lang/String;)Ljava/lang/Object;");

			IntPtr native_path = JNIEnv.NewArray(path);
			try
			{
				JValue* args = stackalloc JValue[3];
				args[0] = new JValue(box);
				args[1] = new JValue(type);
				args[2] = new JValue(native_path);
				return Java.Lang.Object.GetObject<Java.Lang.Object>(JNIEnv.CallStaticObjectMethod(class_ref, id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_Ljava_lang_Class_arrayLjava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				if (path != null)
				{
					JNIEnv.CopyArray(native_path, path);
					JNIEnv.DeleteLocalRef(native_path);
				}
			}
		}

		/// <summary>
		/// Unfiltered form of FindFirst, returning the Box wrapper for whatever Java's findFirst
		/// returns.
		/// </summary>
		[Register("findFirst", "(Lorg/jcodec/containers/mp4/boxes/NodeBox;[Ljava/lang/String;)Lorg/jcodec/containers/mp4/boxes/Box;", "")]
		public static unsafe Box FindFirst(NodeBox box, params string[] path)
		{
			if (id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_arrayLjava_lang_String_ == IntPtr.Zero)
				id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "findFirst", "(Lorg/jcodec/containers/mp4/boxes/NodeBox;[Ljava/lang/String;)Lorg/jcodec/containers/mp4/boxes/Box;");

			// Same array marshalling and cleanup rules as the FindAll overloads.
			IntPtr native_path = JNIEnv.NewArray(path);
			try
			{
				JValue* args = stackalloc JValue[2];
				args[0] = new JValue(box);
				args[1] = new JValue(native_path);
				return Java.Lang.Object.GetObject<Box>(JNIEnv.CallStaticObjectMethod(class_ref, id_findFirst_Lorg_jcodec_containers_mp4_boxes_NodeBox_arrayLjava_lang_String_, args), JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				if (path != null)
				{
					JNIEnv.CopyArray(native_path, path);
					JNIEnv.DeleteLocalRef(native_path);
				}
			}
		}

		/// <summary>
		/// Java-to-managed bridge for parse, forwarding to the abstract Parse on the managed
		/// object.
		/// </summary>
		static void n_Parse_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			Box self = Java.Lang.Object.GetObject<Box>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Nio.ByteBuffer buffer = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer>(native_buffer, JniHandleOwnership.DoNotTransfer);
			self.Parse(buffer);
		}

		/// <summary>
		/// Java-to-managed bridge for write. Through virtual dispatch it reaches any managed
		/// override of Write.
		/// </summary>
		static void n_Write_Ljava_nio_ByteBuffer_(IntPtr jnienv, IntPtr native__this, IntPtr native_buffer)
		{
			Box self = Java.Lang.Object.GetObject<Box>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Nio.ByteBuffer buffer = Java.Lang.Object.GetObject<Java.Nio.ByteBuffer>(native_buffer, JniHandleOwnership.DoNotTransfer);
			self.Write(buffer);
		}

		/// <summary>
		/// Serialises the box into buffer via Java's write. If a managed subclass overrides Write
		/// and calls base, the nonvirtual branch below runs Box's own Java implementation.
		/// </summary>
		[Register("write", "(Ljava/nio/ByteBuffer;)V", "GetWrite_Ljava_nio_ByteBuffer_Handler")]
		public virtual unsafe void Write(Java.Nio.ByteBuffer buffer)
		{
			if (id_write_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_write_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID(class_ref, "write", "(Ljava/nio/ByteBuffer;)V");

			JValue* args = stackalloc JValue[1];
			args[0] = new JValue(buffer);
			// Exact Box instances use the cached ID; subclasses look up the ID against
			// ThresholdClass on every call.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_write_Ljava_nio_ByteBuffer_, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "write", "(Ljava/nio/ByteBuffer;)V"), args);
		}
	}
}

/*
 * Exposes the static utility methods of the Java class org.jcodec.common.NIOUtils to managed code
 * through JNI, plus a default constructor. Every static wrapper follows the same path: it looks up
 * its Java method ID once and caches it in a dedicated static field, packs the arguments into a
 * stack-allocated JValue block, calls through JNIEnv, and converts the returned local reference
 * into a managed object, string or array. The Java class reference behind class_ref is shared by
 * all members, so it is resolved before any method ID lookup. Strings and arrays created for a
 * call are released in finally blocks, so they are freed even when the Java call throws.
 */
using System;
using Android.Runtime;

namespace JCodec.Common
{
	public partial class NIOUtils : global::Java.Lang.Object
	{
		/// <summary>
		/// Holds the resolved Java class reference; JNIEnv.FindClass fills it on the first access
		/// to class_ref and hands back the stored value on later accesses.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup and static call below goes through this property, so the class is
		/// resolved lazily on first use rather than when the type loads.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/common/NIOUtils", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java.Lang.Object uses this pair of Threshold members to tell whether the running
		/// instance is exactly this binding type or a managed subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NIOUtils); }
		}

		/// <summary>
		/// Used by the runtime when an existing Java object has to be wrapped; transfer says
		/// whether this wrapper takes over the incoming reference or leaves it with the caller.
		/// </summary>
		protected NIOUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the Java no-argument constructor; zero means it has not been looked up yet,
		/// and it is only needed when the exact type NIOUtils is being created.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java instance and binds it to this managed object, choosing between two
		/// creation paths by the runtime type. The base call passes a zero handle with
		/// DoNotTransfer, so no Java object exists until one of those paths sets it.
		/// </summary>
		[Register(".ctor", "()V", "")]
		public unsafe NIOUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this wrapper, so creating
			// a second Java instance here would leave the wrapper and its Java peer out of step.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// For a managed subclass the Java object must be an instance of the subclass's own
				// Java peer class, not org/jcodec/common/NIOUtils, so creation goes by the managed
				// type with the "()V" signature.
				if (GetType () != typeof (NIOUtils)) {
					// TransferLocalRef lets SetHandle take over the local reference returned by
					// StartCreateInstance, so it is not released separately here.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// Construction happens in two steps: the handle is set first and the Java
					// constructor is run afterwards, so the Java constructor already sees a bound
					// managed peer.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is looked up only when this branch is taken and is cached for
				// later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Same two-step creation as the subclass branch, but it uses the cached class
				// reference and constructor ID directly instead of resolving by type.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Each static field in this class caches one Java method ID; its name encodes the Java
		/// method name and parameter types, and zero means not yet looked up.
		/// </summary>
		static IntPtr id_autoChannel_Ljava_io_File_;
		/// <summary>
		/// Forwards to the Java static autoChannel with a File and wraps the result as
		/// AutoFileChannelWrapper. The JNI signature in the Register attribute must match the
		/// string passed to GetStaticMethodID character for character, or the lookup fails.
		/// </summary>
		[Register ("autoChannel", "(Ljava/io/File;)Lorg/jcodec/common/AutoFileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.AutoFileChannelWrapper AutoChannel (global::Java.IO.File p0)
		{
			if (id_autoChannel_Ljava_io_File_ == IntPtr.Zero)
				id_autoChannel_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "autoChannel", "(Ljava/io/File;)Lorg/jcodec/common/AutoFileChannelWrapper;");
			try {
				// One JValue slot per parameter in the JNI signature; the block lives on the stack
				// only for the duration of this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetObject takes ownership of the returned local reference through
				// TransferLocalRef, so the returned wrapper is the only holder of that reference.
				global::JCodec.Common.AutoFileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.AutoFileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_autoChannel_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_closeQuietly_Ljava_nio_channels_ReadableByteChannel_;
		/// <summary>
		/// Forwards a readable channel to the Java static closeQuietly; the managed interface is
		/// passed by its Java handle, and nothing is returned.
		/// </summary>
		[Register ("closeQuietly", "(Ljava/nio/channels/ReadableByteChannel;)V", "")]
		public static unsafe void CloseQuietly (global::Java.Nio.Channels.IReadableByteChannel p0)
		{
			if (id_closeQuietly_Ljava_nio_channels_ReadableByteChannel_ == IntPtr.Zero)
				id_closeQuietly_Ljava_nio_channels_ReadableByteChannel_ = JNIEnv.GetStaticMethodID (class_ref, "closeQuietly", "(Ljava/nio/channels/ReadableByteChannel;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_closeQuietly_Ljava_nio_channels_ReadableByteChannel_, __args);
			} finally {
			}
		}

		static IntPtr id_combine_Ljava_lang_Iterable_;
		/// <summary>
		/// Forwards any Java Iterable to the Java static combine and wraps the returned ByteBuffer.
		/// It is selected over the array overload only when the argument is typed as IIterable.
		/// </summary>
		[Register ("combine", "(Ljava/lang/Iterable;)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer Combine (global::Java.Lang.IIterable p0)
		{
			if (id_combine_Ljava_lang_Iterable_ == IntPtr.Zero)
				id_combine_Ljava_lang_Iterable_ = JNIEnv.GetStaticMethodID (class_ref, "combine", "(Ljava/lang/Iterable;)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_combine_Ljava_lang_Iterable_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_combine_arrayLjava_nio_ByteBuffer_;
		/// <summary>
		/// Array overload of combine; the managed params array has to be turned into a Java array
		/// before the call, since JNI cannot pass a managed array directly.
		/// </summary>
		[Register ("combine", "([Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer Combine (params global::Java.Nio.ByteBuffer[] p0)
		{
			if (id_combine_arrayLjava_nio_ByteBuffer_ == IntPtr.Zero)
				id_combine_arrayLjava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "combine", "([Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;");
			// Builds a Java ByteBuffer[] holding the handles of the managed elements; this is done
			// outside the try, so a failure here leaves nothing to clean up.
			IntPtr native_p0 = JNIEnv.NewArray<global::Java.Nio.ByteBuffer> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_combine_arrayLjava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Cleanup is guarded by p0 != null, so a null argument skips both the copy-back
				// and the delete.
				if (p0 != null) {
					// Copies the Java array's elements back into p0, so any slot the Java side
					// replaced shows up in the caller's managed array after the call returns.
					JNIEnv.CopyArray<global::Java.Nio.ByteBuffer> (native_p0, p0);
					// Releases the temporary Java array; it is needed only for the duration of
					// this call.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static IntPtr id_copy_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_channels_WritableByteChannel_J;
		/// <summary>
		/// Forwards a reader channel, a writer channel and a long to the Java static copy. The
		/// trailing J in the signature means a 64-bit Java long, matching the C# long p2.
		/// </summary>
		[Register ("copy", "(Ljava/nio/channels/ReadableByteChannel;Ljava/nio/channels/WritableByteChannel;J)V", "")]
		public static unsafe void Copy (global::Java.Nio.Channels.IReadableByteChannel p0, global::Java.Nio.Channels.IWritableByteChannel p1, long p2)
		{
			if (id_copy_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_channels_WritableByteChannel_J == IntPtr.Zero)
				id_copy_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_channels_WritableByteChannel_J = JNIEnv.GetStaticMethodID (class_ref, "copy", "(Ljava/nio/channels/ReadableByteChannel;Ljava/nio/channels/WritableByteChannel;J)V");
			try {
				// Three slots, matching the three parameters in the signature; the order of the
				// slots must follow the order of the parameters in the signature.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_copy_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_channels_WritableByteChannel_J, __args);
			} finally {
			}
		}

		static IntPtr id_fetchFrom_Ljava_io_File_;
		/// <summary>
		/// Forwards a File to the Java static fetchFrom and wraps the returned ByteBuffer; the
		/// overloads below differ only in their JNI signatures and cached IDs.
		/// </summary>
		[Register ("fetchFrom", "(Ljava/io/File;)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer FetchFrom (global::Java.IO.File p0)
		{
			if (id_fetchFrom_Ljava_io_File_ == IntPtr.Zero)
				id_fetchFrom_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "fetchFrom", "(Ljava/io/File;)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fetchFrom_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_fetchFrom_Ljava_io_File_I;
		/// <summary>
		/// Same as the one-argument overload, with an extra int carried in the second slot, as the
		/// (Ljava/io/File;I) signature requires.
		/// </summary>
		[Register ("fetchFrom", "(Ljava/io/File;I)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer FetchFrom (global::Java.IO.File p0, int p1)
		{
			if (id_fetchFrom_Ljava_io_File_I == IntPtr.Zero)
				id_fetchFrom_Ljava_io_File_I = JNIEnv.GetStaticMethodID (class_ref, "fetchFrom", "(Ljava/io/File;I)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fetchFrom_Ljava_io_File_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_fetchFrom_Ljava_nio_channels_ReadableByteChannel_I;
		/// <summary>
		/// This overload takes a readable channel instead of a File; it has its own cached ID
		/// because a JNI method ID is bound to one exact signature.
		/// </summary>
		[Register ("fetchFrom", "(Ljava/nio/channels/ReadableByteChannel;I)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer FetchFrom (global::Java.Nio.Channels.IReadableByteChannel p0, int p1)
		{
			if (id_fetchFrom_Ljava_nio_channels_ReadableByteChannel_I == IntPtr.Zero)
				id_fetchFrom_Ljava_nio_channels_ReadableByteChannel_I = JNIEnv.GetStaticMethodID (class_ref, "fetchFrom", "(Ljava/nio/channels/ReadableByteChannel;I)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fetchFrom_Ljava_nio_channels_ReadableByteChannel_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_fill_Ljava_nio_ByteBuffer_B;
		/// <summary>
		/// Forwards a buffer and one byte to the Java static fill. The Java byte type B is signed,
		/// so the managed parameter is sbyte and the value is passed through without conversion.
		/// </summary>
		[Register ("fill", "(Ljava/nio/ByteBuffer;B)V", "")]
		public static unsafe void Fill (global::Java.Nio.ByteBuffer p0, sbyte p1)
		{
			if (id_fill_Ljava_nio_ByteBuffer_B == IntPtr.Zero)
				id_fill_Ljava_nio_ByteBuffer_B = JNIEnv.GetStaticMethodID (class_ref, "fill", "(Ljava/nio/ByteBuffer;B)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_fill_Ljava_nio_ByteBuffer_B, __args);
			} finally {
			}
		}

		static IntPtr id_from_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Forwards a buffer and an int to the Java static from and returns the wrapped ByteBuffer
		/// result.
		/// </summary>
		[Register ("from", "(Ljava/nio/ByteBuffer;I)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer From (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_from_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_from_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "from", "(Ljava/nio/ByteBuffer;I)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_from_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_map_Ljava_io_File_;
		/// <summary>
		/// Forwards a File to the Java static map; the result is wrapped as MappedByteBuffer
		/// because the signature declares that return type.
		/// </summary>
		[Register ("map", "(Ljava/io/File;)Ljava/nio/MappedByteBuffer;", "")]
		public static unsafe global::Java.Nio.MappedByteBuffer Map (global::Java.IO.File p0)
		{
			if (id_map_Ljava_io_File_ == IntPtr.Zero)
				id_map_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "map", "(Ljava/io/File;)Ljava/nio/MappedByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Java.Nio.MappedByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.MappedByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_map_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_map_Ljava_lang_String_;
		/// <summary>
		/// String overload of map; a managed string cannot be passed directly through JNI, so it is
		/// first turned into a Java string.
		/// </summary>
		[Register ("map", "(Ljava/lang/String;)Ljava/nio/MappedByteBuffer;", "")]
		public static unsafe global::Java.Nio.MappedByteBuffer Map (string p0)
		{
			if (id_map_Ljava_lang_String_ == IntPtr.Zero)
				id_map_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "map", "(Ljava/lang/String;)Ljava/nio/MappedByteBuffer;");
			// Creates a local reference to a new Java string; it is owned by this method alone.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Java.Nio.MappedByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.MappedByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_map_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleted in finally, so the Java string is released whether the call returns
				// normally or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_read_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Forwards a buffer to the Java static read that returns a ByteBuffer; the two channel
		/// overloads further down call a different Java method shape that returns an int.
		/// </summary>
		[Register ("read", "(Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer Read (global::Java.Nio.ByteBuffer p0)
		{
			if (id_read_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_read_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "read", "(Ljava/nio/ByteBuffer;)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_read_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_read_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Same as the one-argument buffer read, with an added int argument that has its own cached
		/// method ID.
		/// </summary>
		[Register ("read", "(Ljava/nio/ByteBuffer;I)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer Read (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_read_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_read_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "read", "(Ljava/nio/ByteBuffer;I)Ljava/nio/ByteBuffer;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_read_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Forwards a channel and a buffer to the read overload declared with return type I;
		/// CallStaticIntMethod returns the Java int directly, so there is no reference to convert
		/// or release.
		/// </summary>
		[Register ("read", "(Ljava/nio/channels/ReadableByteChannel;Ljava/nio/ByteBuffer;)I", "")]
		public static unsafe int Read (global::Java.Nio.Channels.IReadableByteChannel p0, global::Java.Nio.ByteBuffer p1)
		{
			if (id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "read", "(Ljava/nio/channels/ReadableByteChannel;Ljava/nio/ByteBuffer;)I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_, __args);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Three-argument channel read; the int result is returned as-is from CallStaticIntMethod.
		/// </summary>
		[Register ("read", "(Ljava/nio/channels/ReadableByteChannel;Ljava/nio/ByteBuffer;I)I", "")]
		public static unsafe int Read (global::Java.Nio.Channels.IReadableByteChannel p0, global::Java.Nio.ByteBuffer p1, int p2)
		{
			if (id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "read", "(Ljava/nio/channels/ReadableByteChannel;Ljava/nio/ByteBuffer;I)I");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_read_Ljava_nio_channels_ReadableByteChannel_Ljava_nio_ByteBuffer_I, __args);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readByte_Ljava_nio_channels_ReadableByteChannel_;
		/// <summary>
		/// Returns the Java byte as sbyte, so a value such as -1 stays -1 here, unlike the byte[]
		/// results of ToArray.
		/// </summary>
		[Register ("readByte", "(Ljava/nio/channels/ReadableByteChannel;)B", "")]
		public static unsafe sbyte ReadByte (global::Java.Nio.Channels.IReadableByteChannel p0)
		{
			if (id_readByte_Ljava_nio_channels_ReadableByteChannel_ == IntPtr.Zero)
				id_readByte_Ljava_nio_channels_ReadableByteChannel_ = JNIEnv.GetStaticMethodID (class_ref, "readByte", "(Ljava/nio/channels/ReadableByteChannel;)B");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				sbyte __ret = JNIEnv.CallStaticByteMethod  (class_ref, id_readByte_Ljava_nio_channels_ReadableByteChannel_, __args);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readInt_Ljava_nio_channels_ReadableByteChannel_;
		/// <summary>
		/// Forwards a channel to the Java static readInt and returns the primitive int result
		/// unchanged.
		/// </summary>
		[Register ("readInt", "(Ljava/nio/channels/ReadableByteChannel;)I", "")]
		public static unsafe int ReadInt (global::Java.Nio.Channels.IReadableByteChannel p0)
		{
			if (id_readInt_Ljava_nio_channels_ReadableByteChannel_ == IntPtr.Zero)
				id_readInt_Ljava_nio_channels_ReadableByteChannel_ = JNIEnv.GetStaticMethodID (class_ref, "readInt", "(Ljava/nio/channels/ReadableByteChannel;)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_readInt_Ljava_nio_channels_ReadableByteChannel_, __args);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readNullTermString_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Forwards a buffer to the Java static readNullTermString. The returned Java string is
		/// turned into a managed string by JNIEnv.GetString, and TransferLocalRef releases the
		/// local reference afterwards.
		/// </summary>
		[Register ("readNullTermString", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string ReadNullTermString (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readNullTermString_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readNullTermString_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readNullTermString", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readNullTermString_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readPascalString_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Forwards a buffer to readPascalString with the same string conversion and release of the
		/// returned reference.
		/// </summary>
		[Register ("readPascalString", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;", "")]
		public static unsafe string ReadPascalString (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readPascalString_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readPascalString_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readPascalString", "(Ljava/nio/ByteBuffer;)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readPascalString_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readPascalString_Ljava_nio_ByteBuffer_I;
		[Register ("readPascalString", "(Ljava/nio/ByteBuffer;I)Ljava/lang/String;", "")]
		public static unsafe string ReadPascalString (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_readPascalString_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_readPascalString_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "readPascalString", "(Ljava/nio/ByteBuffer;I)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readPascalString_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readString_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Forwards a buffer and an int to the Java static readString; the result goes through the
		/// same GetString conversion as the other string-returning methods.
		/// </summary>
		[Register ("readString", "(Ljava/nio/ByteBuffer;I)Ljava/lang/String;", "")]
		public static unsafe string ReadString (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_readString_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_readString_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "readString", "(Ljava/nio/ByteBuffer;I)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_readString_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readableFileChannel_Ljava_io_File_;
		/// <summary>
		/// Forwards a File to the Java static readableFileChannel and wraps the result as
		/// FileChannelWrapper, taking ownership of its local reference.
		/// </summary>
		[Register ("readableFileChannel", "(Ljava/io/File;)Lorg/jcodec/common/FileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.FileChannelWrapper ReadableFileChannel (global::Java.IO.File p0)
		{
			if (id_readableFileChannel_Ljava_io_File_ == IntPtr.Zero)
				id_readableFileChannel_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "readableFileChannel", "(Ljava/io/File;)Lorg/jcodec/common/FileChannelWrapper;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::JCodec.Common.FileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.FileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_readableFileChannel_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_readableFileChannel_Ljava_lang_String_;
		/// <summary>
		/// String-path overload; it follows the same NewString, call, DeleteLocalRef order used by
		/// Map(string).
		/// </summary>
		[Register ("readableFileChannel", "(Ljava/lang/String;)Lorg/jcodec/common/FileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.FileChannelWrapper ReadableFileChannel (string p0)
		{
			if (id_readableFileChannel_Ljava_lang_String_ == IntPtr.Zero)
				id_readableFileChannel_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "readableFileChannel", "(Ljava/lang/String;)Lorg/jcodec/common/FileChannelWrapper;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Common.FileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.FileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_readableFileChannel_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_rwFileChannel_Ljava_io_File_;
		/// <summary>
		/// Same shape as ReadableFileChannel(File), but it targets the Java static rwFileChannel
		/// and has its own cached ID.
		/// </summary>
		[Register ("rwFileChannel", "(Ljava/io/File;)Lorg/jcodec/common/FileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.FileChannelWrapper RwFileChannel (global::Java.IO.File p0)
		{
			if (id_rwFileChannel_Ljava_io_File_ == IntPtr.Zero)
				id_rwFileChannel_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "rwFileChannel", "(Ljava/io/File;)Lorg/jcodec/common/FileChannelWrapper;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::JCodec.Common.FileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.FileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_rwFileChannel_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_rwFileChannel_Ljava_lang_String_;
		/// <summary>
		/// String-path variant of rwFileChannel; the temporary Java string is released in finally.
		/// </summary>
		[Register ("rwFileChannel", "(Ljava/lang/String;)Lorg/jcodec/common/FileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.FileChannelWrapper RwFileChannel (string p0)
		{
			if (id_rwFileChannel_Ljava_lang_String_ == IntPtr.Zero)
				id_rwFileChannel_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "rwFileChannel", "(Ljava/lang/String;)Lorg/jcodec/common/FileChannelWrapper;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Common.FileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.FileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_rwFileChannel_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_search_Ljava_nio_ByteBuffer_IarrayB;
		/// <summary>
		/// Forwards a buffer, an int and a byte array to the Java static search and wraps the
		/// returned ByteBuffer. The params byte[] is marshalled to a Java byte[] as in the array
		/// overload of Combine.
		/// </summary>
		[Register ("search", "(Ljava/nio/ByteBuffer;I[B)Ljava/nio/ByteBuffer;", "")]
		public static unsafe global::Java.Nio.ByteBuffer Search (global::Java.Nio.ByteBuffer p0, int p1, params byte[] p2)
		{
			if (id_search_Ljava_nio_ByteBuffer_IarrayB == IntPtr.Zero)
				id_search_Ljava_nio_ByteBuffer_IarrayB = JNIEnv.GetStaticMethodID (class_ref, "search", "(Ljava/nio/ByteBuffer;I[B)Ljava/nio/ByteBuffer;");
			// Creates a temporary Java byte[] from p2, because JNI cannot pass the managed array
			// itself.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				global::Java.Nio.ByteBuffer __ret = Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_search_Ljava_nio_ByteBuffer_IarrayB, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// With a non-null p2, the Java array's contents are copied back into the managed
				// array and the temporary reference is then deleted; a null p2 skips both.
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}

		static IntPtr id_skip_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Forwards a buffer and an int to the Java static skip and returns its int result
		/// unchanged.
		/// </summary>
		[Register ("skip", "(Ljava/nio/ByteBuffer;I)I", "")]
		public static unsafe int Skip (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_skip_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_skip_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "skip", "(Ljava/nio/ByteBuffer;I)I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_skip_Ljava_nio_ByteBuffer_I, __args);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_toArray_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// The Java byte[] result is copied into a new managed byte[] by JNIEnv.GetArray, which
		/// also releases the local reference. The bits are copied as-is, so a Java byte of -1 reads
		/// here as 255.
		/// </summary>
		[Register ("toArray", "(Ljava/nio/ByteBuffer;)[B", "")]
		public static unsafe byte[] ToArray (global::Java.Nio.ByteBuffer p0)
		{
			if (id_toArray_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_toArray_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "toArray", "(Ljava/nio/ByteBuffer;)[B");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_toArray_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				return __ret;
			} finally {
			}
		}

		static IntPtr id_toArray_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Overload of toArray that passes an extra int; its result goes through the same array
		/// conversion and release as the one-argument version.
		/// </summary>
		[Register ("toArray", "(Ljava/nio/ByteBuffer;I)[B", "")]
		public static unsafe byte[] ToArray (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_toArray_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_toArray_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "toArray", "(Ljava/nio/ByteBuffer;I)[B");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_toArray_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				return __ret;
			} finally {
			}
		}

		static IntPtr id_writableFileChannel_Ljava_io_File_;
		/// <summary>
		/// Forwards a File to the Java static writableFileChannel and wraps the result as
		/// FileChannelWrapper.
		/// </summary>
		[Register ("writableFileChannel", "(Ljava/io/File;)Lorg/jcodec/common/FileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.FileChannelWrapper WritableFileChannel (global::Java.IO.File p0)
		{
			if (id_writableFileChannel_Ljava_io_File_ == IntPtr.Zero)
				id_writableFileChannel_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "writableFileChannel", "(Ljava/io/File;)Lorg/jcodec/common/FileChannelWrapper;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::JCodec.Common.FileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.FileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_writableFileChannel_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static IntPtr id_writableFileChannel_Ljava_lang_String_;
		/// <summary>
		/// String-path variant of writableFileChannel, using the same create-then-release pattern
		/// for the temporary Java string.
		/// </summary>
		[Register ("writableFileChannel", "(Ljava/lang/String;)Lorg/jcodec/common/FileChannelWrapper;", "")]
		public static unsafe global::JCodec.Common.FileChannelWrapper WritableFileChannel (string p0)
		{
			if (id_writableFileChannel_Ljava_lang_String_ == IntPtr.Zero)
				id_writableFileChannel_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "writableFileChannel", "(Ljava/lang/String;)Lorg/jcodec/common/FileChannelWrapper;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Common.FileChannelWrapper __ret = Java.Lang.Object.GetObject<global::JCodec.Common.FileChannelWrapper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_writableFileChannel_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Forwards two buffers to the Java static write; nothing is returned, so only the argument
		/// block is prepared.
		/// </summary>
		[Register ("write", "(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;)V", "")]
		public static unsafe void Write (global::Java.Nio.ByteBuffer p0, global::Java.Nio.ByteBuffer p1)
		{
			if (id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "write", "(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_, __args);
			} finally {
			}
		}

		static IntPtr id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I;
		/// <summary>
		/// Three-argument variant of write, which adds an int in the last slot.
		/// </summary>
		[Register ("write", "(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;I)V", "")]
		public static unsafe void Write (global::Java.Nio.ByteBuffer p0, global::Java.Nio.ByteBuffer p1, int p2)
		{
			if (id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "write", "(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;I)V");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_write_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I, __args);
			} finally {
			}
		}

		static IntPtr id_writeByte_Ljava_nio_channels_WritableByteChannel_B;
		/// <summary>
		/// Forwards a writable channel and a signed byte to the Java static writeByte; sbyte
		/// matches the signed Java byte type B.
		/// </summary>
		[Register ("writeByte", "(Ljava/nio/channels/WritableByteChannel;B)V", "")]
		public static unsafe void WriteByte (global::Java.Nio.Channels.IWritableByteChannel p0, sbyte p1)
		{
			if (id_writeByte_Ljava_nio_channels_WritableByteChannel_B == IntPtr.Zero)
				id_writeByte_Ljava_nio_channels_WritableByteChannel_B = JNIEnv.GetStaticMethodID (class_ref, "writeByte", "(Ljava/nio/channels/WritableByteChannel;B)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writeByte_Ljava_nio_channels_WritableByteChannel_B, __args);
			} finally {
			}
		}

		static IntPtr id_writeInt_Ljava_nio_channels_WritableByteChannel_I;
		/// <summary>
		/// Forwards a writable channel and an int to the Java static writeInt.
		/// </summary>
		[Register ("writeInt", "(Ljava/nio/channels/WritableByteChannel;I)V", "")]
		public static unsafe void WriteInt (global::Java.Nio.Channels.IWritableByteChannel p0, int p1)
		{
			if (id_writeInt_Ljava_nio_channels_WritableByteChannel_I == IntPtr.Zero)
				id_writeInt_Ljava_nio_channels_WritableByteChannel_I = JNIEnv.GetStaticMethodID (class_ref, "writeInt", "(Ljava/nio/channels/WritableByteChannel;I)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writeInt_Ljava_nio_channels_WritableByteChannel_I, __args);
			} finally {
			}
		}

		static IntPtr id_writeLong_Ljava_nio_channels_WritableByteChannel_J;
		/// <summary>
		/// Forwards a writable channel and a 64-bit long to the Java static writeLong; the J in the
		/// signature is what requires the long parameter.
		/// </summary>
		[Register ("writeLong", "(Ljava/nio/channels/WritableByteChannel;J)V", "")]
		public static unsafe void WriteLong (global::Java.Nio.Channels.IWritableByteChannel p0, long p1)
		{
			if (id_writeLong_Ljava_nio_channels_WritableByteChannel_J == IntPtr.Zero)
				id_writeLong_Ljava_nio_channels_WritableByteChannel_J = JNIEnv.GetStaticMethodID (class_ref, "writeLong", "(Ljava/nio/channels/WritableByteChannel;J)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writeLong_Ljava_nio_channels_WritableByteChannel_J, __args);
			} finally {
			}
		}

		static IntPtr id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_;
		/// <summary>
		/// Forwards a buffer and a managed string to the Java static writePascalString, converting
		/// the string to a temporary Java string first.
		/// </summary>
		[Register ("writePascalString", "(Ljava/nio/ByteBuffer;Ljava/lang/String;)V", "")]
		public static unsafe void WritePascalString (global::Java.Nio.ByteBuffer p0, string p1)
		{
			if (id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_ == IntPtr.Zero)
				id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "writePascalString", "(Ljava/nio/ByteBuffer;Ljava/lang/String;)V");
			// The Java string is created before the try, and the finally deletes it after the call
			// whether the call succeeds or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_I;
		/// <summary>
		/// Same as the two-argument overload with an extra int. Slot order follows the signature:
		/// buffer, then string, then int.
		/// </summary>
		[Register ("writePascalString", "(Ljava/nio/ByteBuffer;Ljava/lang/String;I)V", "")]
		public static unsafe void WritePascalString (global::Java.Nio.ByteBuffer p0, string p1, int p2)
		{
			if (id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_I == IntPtr.Zero)
				id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_I = JNIEnv.GetStaticMethodID (class_ref, "writePascalString", "(Ljava/nio/ByteBuffer;Ljava/lang/String;I)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writePascalString_Ljava_nio_ByteBuffer_Ljava_lang_String_I, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_writeTo_Ljava_nio_ByteBuffer_Ljava_io_File_;
		/// <summary>
		/// Forwards a buffer and a File to the Java static writeTo; both are passed by their Java
		/// handles and no result is returned.
		/// </summary>
		[Register ("writeTo", "(Ljava/nio/ByteBuffer;Ljava/io/File;)V", "")]
		public static unsafe void WriteTo (global::Java.Nio.ByteBuffer p0, global::Java.IO.File p1)
		{
			if (id_writeTo_Ljava_nio_ByteBuffer_Ljava_io_File_ == IntPtr.Zero)
				id_writeTo_Ljava_nio_ByteBuffer_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "writeTo", "(Ljava/nio/ByteBuffer;Ljava/io/File;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writeTo_Ljava_nio_ByteBuffer_Ljava_io_File_, __args);
			} finally {
			}
		}

	}
}

/*
 * Exposes the static helpers of the Java class org/jcodec/common/JCodecUtil and its nested Format
 * enum to C# through Xamarin.Android's JNIEnv. Each wrapper looks up a JNI method or field ID on
 * first use and caches it in a static IntPtr, packs its arguments into a stackalloc'd JValue
 * array, calls the Java static method, and turns the returned local reference into a managed
 * string, array or wrapper object. Every ID lookup goes through class_ref, which caches the Java
 * class handle. Java strings made for string arguments are deleted in a finally block after the
 * call. Java objects passed in go straight into JValue and are not released here.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace JCodec.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']"
	public partial class JCodecUtil : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class handle that JNIEnv.FindClass fills on first access; `new` hides the
		/// base class member of the same name so this class keeps its own cache.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				// The field is passed by ref so FindClass can store the class handle there and
				// later reads can reuse it instead of searching by name again.
				return JNIEnv.FindClass ("org/jcodec/common/JCodecUtil", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class this wrapper binds, so the base Java.Lang.Object resolves against
		/// org/jcodec/common/JCodecUtil and not a subclass's class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass: it gives the managed type that corresponds to the bound Java
		/// class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (JCodecUtil); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether it takes
		/// ownership of javaReference or must leave it alone.
		/// </summary>
		protected JCodecUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI ID of the no-argument Java constructor. It is filled only on the path
		/// taken when the object's exact type is JCodecUtil.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/constructor[@name='JCodecUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public JCodecUtil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, and creating another
			// instance would replace it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java type, found from
				// GetType(), so creation uses the "()V" signature on that type rather than the
				// cached JCodecUtil constructor ID.
				if (GetType () != typeof (JCodecUtil)) {
					// TransferLocalRef hands the local reference from StartCreateInstance to
					// SetHandle, which then owns it.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// The handle is set before FinishCreateInstance runs the Java constructor, so
					// the managed peer is already attached to the Java object while that
					// constructor runs.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor ID is looked up once and reused by every later construction of
				// the exact JCodecUtil type.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Caches the static method ID for asciiString(String), which returns byte[], so only the
		/// first call pays for the lookup.
		/// </summary>
		static IntPtr id_asciiString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='asciiString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("asciiString", "(Ljava/lang/String;)[B", "")]
		public unsafe static byte[] AsciiString (string p0)
		{
			if (id_asciiString_Ljava_lang_String_ == IntPtr.Zero)
				id_asciiString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "asciiString", "(Ljava/lang/String;)[B");
			// NewString creates a Java string local reference for p0 that this method owns. The
			// finally block deletes it even when the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetArray turns the returned Java byte[] reference into a managed byte[];
				// TransferLocalRef lets it release that returned local reference.
				var __rm = (byte[]) JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod  (class_ref, id_asciiString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the ID for detectDecoder(ByteBuffer). The ByteBuffer argument is already a Java
		/// object, so no local reference is created and the finally block has nothing to release.
		/// </summary>
		static IntPtr id_detectDecoder_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='detectDecoder' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("detectDecoder", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/common/VideoDecoder;", "")]
		public unsafe static global::JCodec.Common.IVideoDecoder DetectDecoder (global::Java.Nio.ByteBuffer p0)
		{
			if (id_detectDecoder_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_detectDecoder_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "detectDecoder", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/common/VideoDecoder;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetObject wraps the returned Java reference as the IVideoDecoder interface and
				// takes over the returned local reference.
				global::JCodec.Common.IVideoDecoder __rm = global::Java.Lang.Object.GetObject<global::JCodec.Common.IVideoDecoder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_detectDecoder_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// The File and ByteBuffer overloads of detectFormat each cache their own ID, because the
		/// JNI signatures differ by parameter type and an ID found for one cannot call the other.
		/// </summary>
		static IntPtr id_detectFormat_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='detectFormat' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("detectFormat", "(Ljava/io/File;)Lorg/jcodec/common/JCodecUtil$Format;", "")]
		public unsafe static global::JCodec.Common.JCodecUtil.Format DetectFormat (global::Java.IO.File p0)
		{
			if (id_detectFormat_Ljava_io_File_ == IntPtr.Zero)
				id_detectFormat_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "detectFormat", "(Ljava/io/File;)Lorg/jcodec/common/JCodecUtil$Format;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The returned enum constant comes back as a Format wrapper that owns the returned
				// local reference.
				global::JCodec.Common.JCodecUtil.Format __rm = global::Java.Lang.Object.GetObject<global::JCodec.Common.JCodecUtil.Format> (JNIEnv.CallStaticObjectMethod  (class_ref, id_detectFormat_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// The ByteBuffer overload of detectFormat. Its cache is separate from the File overload's
		/// for the signature reason given above.
		/// </summary>
		static IntPtr id_detectFormat_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='detectFormat' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("detectFormat", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/common/JCodecUtil$Format;", "")]
		public unsafe static global::JCodec.Common.JCodecUtil.Format DetectFormat (global::Java.Nio.ByteBuffer p0)
		{
			if (id_detectFormat_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_detectFormat_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "detectFormat", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/common/JCodecUtil$Format;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::JCodec.Common.JCodecUtil.Format __rm = global::Java.Lang.Object.GetObject<global::JCodec.Common.JCodecUtil.Format> (JNIEnv.CallStaticObjectMethod  (class_ref, id_detectFormat_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Caches the ID for getAsIntArray(ByteBuffer, int). The JValue slots must follow the
		/// "(Ljava/nio/ByteBuffer;I)" order: buffer first, then the int.
		/// </summary>
		static IntPtr id_getAsIntArray_Ljava_nio_ByteBuffer_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='getAsIntArray' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int']]"
		[Register ("getAsIntArray", "(Ljava/nio/ByteBuffer;I)[I", "")]
		public unsafe static int[] GetAsIntArray (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_getAsIntArray_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_getAsIntArray_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "getAsIntArray", "(Ljava/nio/ByteBuffer;I)[I");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The int is passed by value in its own JValue slot, so it needs no reference
				// handling.
				__args [1] = new JValue (p1);
				// GetArray turns the returned Java int[] reference into a managed int[] and
				// releases the returned local reference.
				var __rm = (int[]) JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod  (class_ref, id_getAsIntArray_Ljava_nio_ByteBuffer_I, __args), JniHandleOwnership.TransferLocalRef, typeof (int));
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Caches the ID for getPriorityExecutor(int). The returned reference is wrapped as a
		/// ThreadPoolExecutor and returned directly.
		/// </summary>
		static IntPtr id_getPriorityExecutor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='getPriorityExecutor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getPriorityExecutor", "(I)Ljava/util/concurrent/ThreadPoolExecutor;", "")]
		public unsafe static global::Java.Util.Concurrent.ThreadPoolExecutor GetPriorityExecutor (int p0)
		{
			if (id_getPriorityExecutor_I == IntPtr.Zero)
				id_getPriorityExecutor_I = JNIEnv.GetStaticMethodID (class_ref, "getPriorityExecutor", "(I)Ljava/util/concurrent/ThreadPoolExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.ThreadPoolExecutor> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getPriorityExecutor_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Caches the ID for getVideoDecoder(String). Like AsciiString, it creates a Java string
		/// for its argument and must delete it afterwards.
		/// </summary>
		static IntPtr id_getVideoDecoder_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='getVideoDecoder' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getVideoDecoder", "(Ljava/lang/String;)Lorg/jcodec/common/VideoDecoder;", "")]
		public unsafe static global::JCodec.Common.IVideoDecoder GetVideoDecoder (string p0)
		{
			if (id_getVideoDecoder_Ljava_lang_String_ == IntPtr.Zero)
				id_getVideoDecoder_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getVideoDecoder", "(Ljava/lang/String;)Lorg/jcodec/common/VideoDecoder;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::JCodec.Common.IVideoDecoder __rm = global::Java.Lang.Object.GetObject<global::JCodec.Common.IVideoDecoder> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getVideoDecoder_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// Deleting the argument's local reference here keeps repeated calls from piling up
				// local references in the JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the ID for readBER32(ByteBuffer). The method is called with CallStaticIntMethod,
		/// so the result is a primitive int with no reference to release.
		/// </summary>
		static IntPtr id_readBER32_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='readBER32' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("readBER32", "(Ljava/nio/ByteBuffer;)I", "")]
		public unsafe static int ReadBER32 (global::Java.Nio.ByteBuffer p0)
		{
			if (id_readBER32_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_readBER32_Ljava_nio_ByteBuffer_ = JNIEnv.GetStaticMethodID (class_ref, "readBER32", "(Ljava/nio/ByteBuffer;)I");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				int __rm = JNIEnv.CallStaticIntMethod (class_ref, id_readBER32_Ljava_nio_ByteBuffer_, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Caches the ID for removeExtension(String). Both the argument and the result cross the
		/// boundary as Java strings.
		/// </summary>
		static IntPtr id_removeExtension_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='removeExtension' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeExtension", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string RemoveExtension (string p0)
		{
			if (id_removeExtension_Ljava_lang_String_ == IntPtr.Zero)
				id_removeExtension_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "removeExtension", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetString turns the returned Java string into a managed string and, because of
				// TransferLocalRef, releases the returned local reference. The argument's
				// reference is freed separately in finally.
				string __rm = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_removeExtension_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the ID for savePicture(Picture, String, File), a void method.
		/// </summary>
		static IntPtr id_savePicture_Lorg_jcodec_common_model_Picture_Ljava_lang_String_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='savePicture' and count(parameter)=3 and parameter[1][@type='org.jcodec.common.model.Picture'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.io.File']]"
		[Register ("savePicture", "(Lorg/jcodec/common/model/Picture;Ljava/lang/String;Ljava/io/File;)V", "")]
		public unsafe static void SavePicture (global::JCodec.Common.Model.Picture p0, string p1, global::Java.IO.File p2)
		{
			if (id_savePicture_Lorg_jcodec_common_model_Picture_Ljava_lang_String_Ljava_io_File_ == IntPtr.Zero)
				id_savePicture_Lorg_jcodec_common_model_Picture_Ljava_lang_String_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "savePicture", "(Lorg/jcodec/common/model/Picture;Ljava/lang/String;Ljava/io/File;)V");
			// Of the three arguments, only the string needs a new Java local reference. The
			// Picture and File wrappers go into JValue as they are.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The slots must follow the signature order: Picture, String, File.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_savePicture_Lorg_jcodec_common_model_Picture_Ljava_lang_String_Ljava_io_File_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Caches the ID for savePictureAsPPM(Picture, File). Both arguments are existing Java
		/// objects, so nothing has to be released after the call.
		/// </summary>
		static IntPtr id_savePictureAsPPM_Lorg_jcodec_common_model_Picture_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='savePictureAsPPM' and count(parameter)=2 and parameter[1][@type='org.jcodec.common.model.Picture'] and parameter[2][@type='java.io.File']]"
		[Register ("savePictureAsPPM", "(Lorg/jcodec/common/model/Picture;Ljava/io/File;)V", "")]
		public unsafe static void SavePictureAsPPM (global::JCodec.Common.Model.Picture p0, global::Java.IO.File p1)
		{
			if (id_savePictureAsPPM_Lorg_jcodec_common_model_Picture_Ljava_io_File_ == IntPtr.Zero)
				id_savePictureAsPPM_Lorg_jcodec_common_model_Picture_Ljava_io_File_ = JNIEnv.GetStaticMethodID (class_ref, "savePictureAsPPM", "(Lorg/jcodec/common/model/Picture;Ljava/io/File;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_savePictureAsPPM_Lorg_jcodec_common_model_Picture_Ljava_io_File_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the ID for writeBER32(ByteBuffer, int). It is called as a void method, so any
		/// result has to be read from the buffer argument.
		/// </summary>
		static IntPtr id_writeBER32_Ljava_nio_ByteBuffer_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']/method[@name='writeBER32' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int']]"
		[Register ("writeBER32", "(Ljava/nio/ByteBuffer;I)V", "")]
		public unsafe static void WriteBER32 (global::Java.Nio.ByteBuffer p0, int p1)
		{
			if (id_writeBER32_Ljava_nio_ByteBuffer_I == IntPtr.Zero)
				id_writeBER32_Ljava_nio_ByteBuffer_I = JNIEnv.GetStaticMethodID (class_ref, "writeBER32", "(Ljava/nio/ByteBuffer;I)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_writeBER32_Ljava_nio_ByteBuffer_I, __args);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil.Format']"
		public sealed partial class Format : global::Java.Lang.Enum {
		
			/// <summary>
			/// Format keeps its own class handle cache, separate from the outer class's. Its
			/// methods and fields are looked up on the nested Java class.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					// JNI names a nested class with `$` between the outer and inner names, so this
					// must match the Java class name exactly.
					return JNIEnv.FindClass ("org/jcodec/common/JCodecUtil$Format", ref java_class_handle);
				}
			}

			/// <summary>
			/// Names the Java class of the nested enum, so the base class resolves against
			/// JCodecUtil$Format.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Format); }
			}

			/// <summary>
			/// Internal, so C# code cannot create new Format values. Instances only come from
			/// wrapping Java references, for example through GetObject in the methods and fields
			/// here.
			/// </summary>
			internal Format (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil.Format']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/jcodec/common/JCodecUtil$Format;", "")]
			public unsafe static global::JCodec.Common.JCodecUtil.Format ValueOf (string p0)
			{
				// Caches the ID for valueOf(String). The name string is created, passed, and
				// deleted in finally, as in the outer class's string methods.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lorg/jcodec/common/JCodecUtil$Format;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::JCodec.Common.JCodecUtil.Format __rm = global::Java.Lang.Object.GetObject<global::JCodec.Common.JCodecUtil.Format> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __rm;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Caches the ID for values(), which takes no arguments.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil.Format']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/jcodec/common/JCodecUtil$Format;", "")]
			public unsafe static global::JCodec.Common.JCodecUtil.Format[] Values ()
			{
				// With no arguments, the call below uses the CallStaticObjectMethod overload
				// without a JValue array.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lorg/jcodec/common/JCodecUtil$Format;");
				try {
					// GetArray turns the returned Java Format[] into a managed Format[] and
					// releases the returned local reference.
					return (global::JCodec.Common.JCodecUtil.Format[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::JCodec.Common.JCodecUtil.Format));
				} finally {
				}
			}

			/// <summary>
			/// Caches the JNI field ID of the static MOV constant. Only the ID is cached, not the
			/// value.
			/// </summary>
			static IntPtr MOV_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil.Format']/field[@name='MOV']"
			[Register ("MOV")]
			public static global::JCodec.Common.JCodecUtil.Format Mov {
				get {
					if (MOV_jfieldId == IntPtr.Zero)
						MOV_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MOV", "Lorg/jcodec/common/JCodecUtil$Format;");
					// Each read fetches the static field again through JNI and wraps the new local
					// reference, so every access costs a JNI round trip.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MOV_jfieldId);
					return global::Java.Lang.Object.GetObject<global::JCodec.Common.JCodecUtil.Format>(__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same scheme as Mov, for the MPEG_PS constant: the field ID is cached and the value
			/// is fetched on each read.
			/// </summary>
			static IntPtr MPEG_PS_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil.Format']/field[@name='MPEG_PS']"
			[Register ("MPEG_PS")]
			public static global::JCodec.Common.JCodecUtil.Format MpegPs {
				get {
					if (MPEG_PS_jfieldId == IntPtr.Zero)
						MPEG_PS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MPEG_PS", "Lorg/jcodec/common/JCodecUtil$Format;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MPEG_PS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::JCodec.Common.JCodecUtil.Format>(__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same scheme as Mov, for the MPEG_TS constant.
			/// </summary>
			static IntPtr MPEG_TS_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil.Format']/field[@name='MPEG_TS']"
			[Register ("MPEG_TS")]
			public static global::JCodec.Common.JCodecUtil.Format MpegTs {
				get {
					if (MPEG_TS_jfieldId == IntPtr.Zero)
						MPEG_TS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MPEG_TS", "Lorg/jcodec/common/JCodecUtil$Format;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MPEG_TS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::JCodec.Common.JCodecUtil.Format>(__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

		}
	}
}

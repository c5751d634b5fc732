/*
 * Exposes the five constants of a Java enum as static managed properties. Each getter looks up its
 * JNI field ID on first use and caches it in a static IntPtr. It then reads the static field
 * through class_ref and wraps the returned local reference in a managed SliceType. class_ref finds
 * the Java class by name, and the runtime base uses ThresholdClass and ThresholdType to match this
 * wrapper to that class.
 */
using System;
using Android.Runtime;

namespace JCodec.Codecs.H264.IO.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']"
	public sealed partial class SliceType : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field ID for B; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		static IntPtr B_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']/field[@name='B']"
		[Register ("B")]
		public static JCodec.Codecs.H264.IO.Model.SliceType B {
			get {
				// The lookup runs only while the cache is zero; the descriptor string must match
				// the Java field's declared type exactly.
				if (B_jfieldId == IntPtr.Zero)
					B_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "B", "Lorg/jcodec/codecs/h264/io/model/SliceType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, B_jfieldId);
				// TransferLocalRef hands ownership of the local reference to the wrapper, so __ret
				// must not be released here.
				return global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached field ID for I, filled in on first access the same way as for B.
		/// </summary>
		static IntPtr I_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']/field[@name='I']"
		[Register ("I")]
		public static JCodec.Codecs.H264.IO.Model.SliceType I {
			get {
				if (I_jfieldId == IntPtr.Zero)
					I_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "I", "Lorg/jcodec/codecs/h264/io/model/SliceType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, I_jfieldId);
				return global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Cached field ID for P, filled in on first access.
		/// </summary>
		static IntPtr P_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']/field[@name='P']"
		[Register ("P")]
		public static JCodec.Codecs.H264.IO.Model.SliceType P {
			get {
				if (P_jfieldId == IntPtr.Zero)
					P_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "P", "Lorg/jcodec/codecs/h264/io/model/SliceType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, P_jfieldId);
				return global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr SI_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']/field[@name='SI']"
		[Register ("SI")]
		public static JCodec.Codecs.H264.IO.Model.SliceType Si {
			// The Java field is named SI even though the property is Si, so the lookup string
			// keeps the Java spelling.
			get {
				if (SI_jfieldId == IntPtr.Zero)
					SI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SI", "Lorg/jcodec/codecs/h264/io/model/SliceType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SI_jfieldId);
				return global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		static IntPtr SP_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']/field[@name='SP']"
		[Register ("SP")]
		public static JCodec.Codecs.H264.IO.Model.SliceType Sp {
			get {
				if (SP_jfieldId == IntPtr.Zero)
					SP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SP", "Lorg/jcodec/codecs/h264/io/model/SliceType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SP_jfieldId);
				return global::Java.Lang.Object.GetObject<JCodec.Codecs.H264.IO.Model.SliceType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Passed by reference to FindClass so the found class handle can be stored here.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/codecs/h264/io/model/SliceType", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the runtime base which Java class this wrapper type stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SliceType); }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer states who owns javaReference afterwards.
		/// </summary>
		internal SliceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

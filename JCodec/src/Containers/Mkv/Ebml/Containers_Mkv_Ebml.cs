/*
 * Exposes the Java classes of the org.jcodec.containers.mkv.ebml package as C# wrapper types. Each
 * type is registered under its JNI class name so the Android runtime can map a Java instance of
 * that class to the matching managed type. DoNotGenerateAcw=true stops a Java callable wrapper
 * from being generated, because the Java class already exists. Element is the abstract root of
 * this hierarchy and MasterElement derives from it, while the other element types here derive
 * straight from Java.Lang.Object.
 */
using System;
using Java.Interop;

namespace JCodec.Containers.Mkv.Ebml {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='BinaryElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/BinaryElement", DoNotGenerateAcw=true)]
	public sealed partial class BinaryElement : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='DateElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/DateElement", DoNotGenerateAcw=true)]
	public sealed partial class DateElement : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='Element']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/Element", DoNotGenerateAcw=true)]
	public abstract partial class Element : global::Java.Lang.Object {
		/// <summary>
		/// This is the binding constructor that wraps an existing Java object reference. The
		/// transfer value tells the base Java.Lang.Object whether to take over the JNI handle or
		/// copy it. Because Element is abstract, it is protected: only subclasses such as
		/// MasterElement reach it, by chaining their own (IntPtr, JniHandleOwnership) constructors
		/// down to this one.
		/// </summary>
		protected Element (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='FloatElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/FloatElement", DoNotGenerateAcw=true)]
	public sealed partial class FloatElement : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='MasterElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/MasterElement", DoNotGenerateAcw=true)]
	public partial class MasterElement : JCodec.Containers.Mkv.Ebml.Element {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='SignedIntegerElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/SignedIntegerElement", DoNotGenerateAcw=true)]
	public sealed partial class SignedIntegerElement : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='StringElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/StringElement", DoNotGenerateAcw=true)]
	public sealed partial class StringElement : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.ebml']/class[@name='UnsignedIntegerElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/ebml/UnsignedIntegerElement", DoNotGenerateAcw=true)]
	public sealed partial class UnsignedIntegerElement : global::Java.Lang.Object {
	}
}

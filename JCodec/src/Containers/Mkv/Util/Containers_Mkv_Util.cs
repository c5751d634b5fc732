using System;
using Java.Interop;

namespace JCodec.Containers.Mkv.Util {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.util']/class[@name='ArrayCopy']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/util/ArrayCopy", DoNotGenerateAcw=true)]
	public sealed partial class ArrayCopy : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.util']/class[@name='TLinkedList']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/util/TLinkedList", DoNotGenerateAcw=true)]
	public sealed partial class TLinkedList : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.util']/class[@name='TLinkedList.IteratorImpl']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mkv/util/TLinkedList$IteratorImpl", DoNotGenerateAcw=true)]
		public sealed partial class IteratorImpl : global::Java.Lang.Object {

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.util']/class[@name='TLinkedList.TLinkable']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mkv/util/TLinkedList$TLinkable", DoNotGenerateAcw=true)]
		public partial class TLinkable : global::Java.Lang.Object {


		}
	}
}

using System;
using Java.Interop;

namespace JCodec.Containers.Mkv {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='CuesIndexer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/CuesIndexer", DoNotGenerateAcw=true)]
	public sealed partial class CuesIndexer : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='CuesIndexer.CuePointMock']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mkv/CuesIndexer$CuePointMock", DoNotGenerateAcw=true)]
		public sealed partial class CuePointMock : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='EBMLException']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/EBMLException", DoNotGenerateAcw=true)]
	public partial class EBMLException : global::Java.Lang.Exception {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='MKVRemuxer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/MKVRemuxer", DoNotGenerateAcw=true)]
	public partial class MKVRemuxer : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='MKVRemuxer.BlockComparator']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mkv/MKVRemuxer$BlockComparator", DoNotGenerateAcw=true)]
		public partial class BlockComparator : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='Reader']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/Reader", DoNotGenerateAcw=true)]
	public sealed partial class Reader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='SeekHeadIndexer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/SeekHeadIndexer", DoNotGenerateAcw=true)]
	public sealed partial class SeekHeadIndexer : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mkv/SeekHeadIndexer$SeekMock", DoNotGenerateAcw=true)]
		public sealed partial class SeekMock : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='SimpleEBMLParser']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/SimpleEBMLParser", DoNotGenerateAcw=true)]
	public partial class SimpleEBMLParser : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv']/class[@name='Type']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/Type", DoNotGenerateAcw=true)]
	public partial class Type : global::Java.Lang.Object {
	}
}

using System;
using Java.Interop;

namespace JCodec.Common {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='ArrayUtil']"
	[global::Android.Runtime.Register ("org/jcodec/common/ArrayUtil", DoNotGenerateAcw=true)]
	public sealed partial class ArrayUtil : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='Assert']"
	[global::Android.Runtime.Register ("org/jcodec/common/Assert", DoNotGenerateAcw=true)]
	public partial class Assert : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='AudioUtil']"
	[global::Android.Runtime.Register ("org/jcodec/common/AudioUtil", DoNotGenerateAcw=true)]
	public abstract partial class AudioUtil : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='AutoFileChannelWrapper']"
	[global::Android.Runtime.Register ("org/jcodec/common/AutoFileChannelWrapper", DoNotGenerateAcw=true)]
	public partial class AutoFileChannelWrapper : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='ByteArrayList']"
	[global::Android.Runtime.Register ("org/jcodec/common/ByteArrayList", DoNotGenerateAcw=true)]
	public sealed partial class ByteArrayList : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='ByteBufferSeekableByteChannel']"
	[global::Android.Runtime.Register ("org/jcodec/common/ByteBufferSeekableByteChannel", DoNotGenerateAcw=true)]
	public partial class ByteBufferSeekableByteChannel : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='CountingInputStream']"
	[global::Android.Runtime.Register ("org/jcodec/common/CountingInputStream", DoNotGenerateAcw=true)]
	public sealed partial class CountingInputStream : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='FileChannelWrapper']"
	[global::Android.Runtime.Register ("org/jcodec/common/FileChannelWrapper", DoNotGenerateAcw=true)]
	public partial class FileChannelWrapper : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='IntArrayList']"
	[global::Android.Runtime.Register ("org/jcodec/common/IntArrayList", DoNotGenerateAcw=true)]
	public sealed partial class IntArrayList : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='IntIntMap']"
	[global::Android.Runtime.Register ("org/jcodec/common/IntIntMap", DoNotGenerateAcw=true)]
	public sealed partial class IntIntMap : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='IntObjectMap']"
	[global::Android.Runtime.Register ("org/jcodec/common/IntObjectMap", DoNotGenerateAcw=true)]
	public sealed partial class IntObjectMap : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='IOUtils']"
	[global::Android.Runtime.Register ("org/jcodec/common/IOUtils", DoNotGenerateAcw=true)]
	public sealed partial class IOUtils : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='JCodecUtil']"
	[global::Android.Runtime.Register ("org/jcodec/common/JCodecUtil", DoNotGenerateAcw=true)]
	public partial class JCodecUtil : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/common/JCodecUtil$Format", DoNotGenerateAcw=true)]
		public sealed partial class Format : global::Java.Lang.Enum {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='LongArrayList']"
	[global::Android.Runtime.Register ("org/jcodec/common/LongArrayList", DoNotGenerateAcw=true)]
	public sealed partial class LongArrayList : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='NIOUtils']"
	[global::Android.Runtime.Register ("org/jcodec/common/NIOUtils", DoNotGenerateAcw=true)]
	public partial class NIOUtils : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='PriorityFuture']"
	[global::Android.Runtime.Register ("org/jcodec/common/PriorityFuture", DoNotGenerateAcw=true)]
	public partial class PriorityFuture : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='ProxyInputStream']"
	[global::Android.Runtime.Register ("org/jcodec/common/ProxyInputStream", DoNotGenerateAcw=true)]
	public partial class ProxyInputStream : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common']/class[@name='StringUtils']"
	[global::Android.Runtime.Register ("org/jcodec/common/StringUtils", DoNotGenerateAcw=true)]
	public sealed partial class StringUtils : global::Java.Lang.Object {

	}
}

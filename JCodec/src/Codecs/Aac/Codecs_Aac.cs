using System;
using Java.Interop;

namespace JCodec.Codecs.Aac {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='AACConts']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/AACConts", DoNotGenerateAcw=true)]
	public sealed partial class AACConts : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='AACUtils']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/AACUtils", DoNotGenerateAcw=true)]
	public sealed partial class AACUtils : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='AACUtils.AudioInfo']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/AACUtils$AudioInfo", DoNotGenerateAcw=true)]
		public partial class AudioInfo : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='BlockReader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/BlockReader", DoNotGenerateAcw=true)]
	public sealed partial class BlockReader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='BlockType']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/BlockType", DoNotGenerateAcw=true)]
	public sealed partial class BlockType : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='BlockWriter']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/BlockWriter", DoNotGenerateAcw=true)]
	public sealed partial class BlockWriter : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='ChannelPosition']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/ChannelPosition", DoNotGenerateAcw=true)]
	public sealed partial class ChannelPosition : global::Java.Lang.Object {

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='ObjectType']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/ObjectType", DoNotGenerateAcw=true)]
	public sealed partial class ObjectType : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac']/class[@name='Profile']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/Profile", DoNotGenerateAcw=true)]
	public sealed partial class Profile : global::Java.Lang.Object {

	}
}

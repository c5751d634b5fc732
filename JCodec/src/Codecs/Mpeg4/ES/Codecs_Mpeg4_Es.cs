using System;
using Java.Interop;

namespace JCodec.Codecs.Mpeg4.ES {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='DecoderConfig']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/DecoderConfig", DoNotGenerateAcw=true)]
	public sealed partial class DecoderConfig : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='DecoderSpecific']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/DecoderSpecific", DoNotGenerateAcw=true)]
	public sealed partial class DecoderSpecific : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='Descriptor']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/Descriptor", DoNotGenerateAcw=true)]
	public sealed partial class Descriptor : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='DescriptorFactory']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/DescriptorFactory", DoNotGenerateAcw=true)]
	public sealed partial class DescriptorFactory : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='ES']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/ES", DoNotGenerateAcw=true)]
	public sealed partial class ES : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='NodeDescriptor']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/NodeDescriptor", DoNotGenerateAcw=true)]
	public sealed partial class NodeDescriptor : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.es']/class[@name='SL']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/es/SL", DoNotGenerateAcw=true)]
	public sealed partial class SL : global::Java.Lang.Object {

	}
}

using System;
using Java.Interop;

namespace JCodec.Codecs.Wav {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.wav']/class[@name='ReaderLE']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/wav/ReaderLE", DoNotGenerateAcw=true)]
	public sealed partial class ReaderLE : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.wav']/class[@name='StringReader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/wav/StringReader", DoNotGenerateAcw=true)]
	public sealed partial class StringReader : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.wav']/class[@name='WavHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/wav/WavHeader", DoNotGenerateAcw=true)]
	public sealed partial class WavHeader : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/wav/WavHeader$FmtChunk", DoNotGenerateAcw=true)]
		public sealed partial class FmtChunk : global::Java.Lang.Object {
		}

		[global::Android.Runtime.Register ("org/jcodec/codecs/wav/WavHeader$FmtChunkExtended", DoNotGenerateAcw=true)]
		public sealed partial class FmtChunkExtended : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.wav']/class[@name='WavInput']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/wav/WavInput", DoNotGenerateAcw=true)]
	public sealed partial class WavInput : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.wav']/class[@name='WavOutput']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/wav/WavOutput", DoNotGenerateAcw=true)]
	public sealed partial class WavOutput : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.wav']/class[@name='WriterLE']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/wav/WriterLE", DoNotGenerateAcw=true)]
	public sealed partial class WriterLE : global::Java.Lang.Object {

	}
}

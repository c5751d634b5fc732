using System;
using Java.Interop;

namespace JCodec.Codecs.Mjpeg {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='ByteStuffingInputStream']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/ByteStuffingInputStream", DoNotGenerateAcw=true)]
	public partial class ByteStuffingInputStream : global::Java.IO.FilterInputStream {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='CodedImage']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/CodedImage", DoNotGenerateAcw=true)]
	public partial class CodedImage : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='DecodedImage']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/DecodedImage", DoNotGenerateAcw=true)]
	public sealed partial class DecodedImage : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='FrameHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/FrameHeader", DoNotGenerateAcw=true)]
	public partial class FrameHeader : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/FrameHeader$Component", DoNotGenerateAcw=true)]
		public partial class Component : global::Java.Lang.Object {

		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='ImageConvert']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/ImageConvert", DoNotGenerateAcw=true)]
	public sealed partial class ImageConvert : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='JPEGBitStream']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/JPEGBitStream", DoNotGenerateAcw=true)]
	public sealed partial class JPEGBitStream : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='JpegConst']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/JpegConst", DoNotGenerateAcw=true)]
	public sealed partial class JpegConst : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/JpegConst$Type", DoNotGenerateAcw=true)]
		public sealed partial class Type : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='JpegDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/JpegDecoder", DoNotGenerateAcw=true)]
	public sealed partial class JpegDecoder : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='JpegParser']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/JpegParser", DoNotGenerateAcw=true)]
	public sealed partial class JpegParser : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='JpegUtils']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/JpegUtils", DoNotGenerateAcw=true)]
	public sealed partial class JpegUtils : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='Markers']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/Markers", DoNotGenerateAcw=true)]
	public sealed partial class Markers : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='MCU']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/MCU", DoNotGenerateAcw=true)]
	public partial class MCU : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/MCU$Comp", DoNotGenerateAcw=true)]
		public partial class Comp : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='QuantTable']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/QuantTable", DoNotGenerateAcw=true)]
	public sealed partial class QuantTable : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg']/class[@name='ScanHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/ScanHeader", DoNotGenerateAcw=true)]
	public partial class ScanHeader : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/ScanHeader$Component", DoNotGenerateAcw=true)]
		public partial class Component : global::Java.Lang.Object {
		}
	}
}

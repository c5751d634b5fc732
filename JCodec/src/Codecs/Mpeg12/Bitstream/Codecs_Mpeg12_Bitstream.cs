using System;
using Java.Interop;

namespace JCodec.Codecs.Mpeg12.Bitstream {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='CopyrightExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/CopyrightExtension", DoNotGenerateAcw=true)]
	public sealed partial class CopyrightExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='GOPHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/GOPHeader", DoNotGenerateAcw=true)]
	public sealed partial class GOPHeader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='PictureCodingExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/PictureCodingExtension", DoNotGenerateAcw=true)]
	public sealed partial class PictureCodingExtension : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/PictureCodingExtension$CompositeDisplay", DoNotGenerateAcw=true)]
		public sealed partial class CompositeDisplay : global::Java.Lang.Object {


		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='PictureDisplayExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/PictureDisplayExtension", DoNotGenerateAcw=true)]
	public sealed partial class PictureDisplayExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='PictureHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/PictureHeader", DoNotGenerateAcw=true)]
	public sealed partial class PictureHeader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='PictureSpatialScalableExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/PictureSpatialScalableExtension", DoNotGenerateAcw=true)]
	public sealed partial class PictureSpatialScalableExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='PictureTemporalScalableExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/PictureTemporalScalableExtension", DoNotGenerateAcw=true)]
	public sealed partial class PictureTemporalScalableExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='QuantMatrixExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/QuantMatrixExtension", DoNotGenerateAcw=true)]
	public sealed partial class QuantMatrixExtension : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='SequenceDisplayExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/SequenceDisplayExtension", DoNotGenerateAcw=true)]
	public sealed partial class SequenceDisplayExtension : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/SequenceDisplayExtension$ColorDescription", DoNotGenerateAcw=true)]
		public sealed partial class ColorDescription : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='SequenceExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/SequenceExtension", DoNotGenerateAcw=true)]
	public sealed partial class SequenceExtension : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='SequenceHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/SequenceHeader", DoNotGenerateAcw=true)]
	public sealed partial class SequenceHeader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12.bitstream']/class[@name='SequenceScalableExtension']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/bitstream/SequenceScalableExtension", DoNotGenerateAcw=true)]
	public sealed partial class SequenceScalableExtension : global::Java.Lang.Object {


	}
}

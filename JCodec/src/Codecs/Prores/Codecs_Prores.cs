using System;
using Java.Interop;

namespace JCodec.Codecs.Prores {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='Codebook']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/Codebook", DoNotGenerateAcw=true)]
	public class Codebook : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='DCT2Prores']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/DCT2Prores", DoNotGenerateAcw=true)]
	public sealed partial class DCT2Prores : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='Mpeg2Prores']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/Mpeg2Prores", DoNotGenerateAcw=true)]
	public sealed partial class Mpeg2Prores : global::Java.Lang.Object {

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresConsts']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresConsts", DoNotGenerateAcw=true)]
	public sealed partial class ProresConsts : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresConsts$FrameHeader", DoNotGenerateAcw=true)]
		public sealed partial class FrameHeader : global::Java.Lang.Object {
		}
		[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresConsts$PictureHeader", DoNotGenerateAcw=true)]
		public sealed partial class PictureHeader : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresDecoder", DoNotGenerateAcw=true)]
	public sealed partial class ProresDecoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresEncoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresEncoder", DoNotGenerateAcw=true)]
	public sealed partial class ProresEncoder : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresEncoder$Profile", DoNotGenerateAcw=true)]
		public sealed partial class Profile : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresFix']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresFix", DoNotGenerateAcw=true)]
	public sealed partial class ProresFix : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresToProxy']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresToProxy", DoNotGenerateAcw=true)]
	public sealed partial class ProresToProxy : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresToThumb']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresToThumb", DoNotGenerateAcw=true)]
	public sealed partial class ProresToThumb : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresToThumb2x2']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresToThumb2x2", DoNotGenerateAcw=true)]
	public sealed partial class ProresToThumb2x2 : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.prores']/class[@name='ProresToThumb4x4']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/prores/ProresToThumb4x4", DoNotGenerateAcw=true)]
	public sealed partial class ProresToThumb4x4 : global::Java.Lang.Object {

	}
}

using System;
using Java.Interop;

namespace JCodec.Codecs.Aac.Blocks {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='AACTab']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/AACTab", DoNotGenerateAcw=true)]
	public sealed partial class AACTab : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='Block']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/Block", DoNotGenerateAcw=true)]
	public sealed partial class Block : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockCCE']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockCCE", DoNotGenerateAcw=true)]
	public sealed partial class BlockCCE : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockCCE.CouplingPoint']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockCCE$CouplingPoint", DoNotGenerateAcw=true)]
		public sealed partial class CouplingPoint : global::Java.Lang.Object {

		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockCPE']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockCPE", DoNotGenerateAcw=true)]
	public sealed partial class BlockCPE : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockDSE']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockDSE", DoNotGenerateAcw=true)]
	public sealed partial class BlockDSE : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockFil']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockFil", DoNotGenerateAcw=true)]
	public sealed partial class BlockFil : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockICS']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockICS", DoNotGenerateAcw=true)]
	public sealed partial class BlockICS : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockICS.BandType']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockICS$BandType", DoNotGenerateAcw=true)]
		public sealed partial class BandType : global::Java.Lang.Object {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockICS.Pulse']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockICS$Pulse", DoNotGenerateAcw=true)]
		public sealed partial class Pulse : global::Java.Lang.Object {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockICS.Tns']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockICS$Tns", DoNotGenerateAcw=true)]
		public sealed partial class Tns : global::Java.Lang.Object {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockICS.WindowSequence']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockICS$WindowSequence", DoNotGenerateAcw=true)]
		public sealed partial class WindowSequence : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockPCE']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockPCE", DoNotGenerateAcw=true)]
	public sealed partial class BlockPCE : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='BlockPCE.ChannelMapping']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/BlockPCE$ChannelMapping", DoNotGenerateAcw=true)]
		public sealed partial class ChannelMapping : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.aac.blocks']/class[@name='RawDataBlockType']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/aac/blocks/RawDataBlockType", DoNotGenerateAcw=true)]
	public sealed partial class RawDataBlockType : global::Java.Lang.Object {


	}
}

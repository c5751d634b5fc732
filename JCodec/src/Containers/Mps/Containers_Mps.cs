using System;
using Java.Interop;

namespace JCodec.Containers.Mps {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mps']/class[@name='MPSDemuxer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mps/MPSDemuxer", DoNotGenerateAcw=true)]
	public partial class MPSDemuxer : global::Java.Lang.Object {

		[global::Android.Runtime.Register ("org/jcodec/containers/mps/MPSDemuxer$MPEGPacket", DoNotGenerateAcw=true)]
		public abstract partial class MPEGPacket : global::Java.Lang.Object {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mps']/class[@name='MPSDemuxer.PESPacket']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mps/MPSDemuxer$PESPacket", DoNotGenerateAcw=true)]
		public partial class PESPacket : JCodec.Containers.Mps.MPSDemuxer.MPEGPacket {

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mps']/class[@name='MPSDemuxer.Track']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mps/MPSDemuxer$Track", DoNotGenerateAcw=true)]
		public sealed partial class Track : global::Java.Lang.Object {
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mps']/class[@name='MTSDemuxer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mps/MTSDemuxer", DoNotGenerateAcw=true)]
	public partial class MTSDemuxer : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mps']/class[@name='MTSDemuxer.MTSPacket']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mps/MTSDemuxer$MTSPacket", DoNotGenerateAcw=true)]
		public sealed partial class MTSPacket : JCodec.Containers.Mps.MPSDemuxer.MPEGPacket {
		}

	}
}

using System;
using Java.Interop;

namespace JCodec.MovTool.Streaming {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='ConcurrentMovieRangeService']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/ConcurrentMovieRangeService", DoNotGenerateAcw=true)]
	public partial class ConcurrentMovieRangeService : global::Java.Lang.Object {

		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/ConcurrentMovieRangeService$ConcurrentMovieRange", DoNotGenerateAcw=true)]
		public partial class ConcurrentMovieRange : global::Java.IO.InputStream {
		}

		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/ConcurrentMovieRangeService$GetCallable", DoNotGenerateAcw=true)]
		public partial class GetCallable : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='MovieHelper']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/MovieHelper", DoNotGenerateAcw=true)]
	public sealed partial class MovieHelper : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='MovieRange']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/MovieRange", DoNotGenerateAcw=true)]
	public sealed partial class MovieRange : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='VirtualMovie']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/VirtualMovie", DoNotGenerateAcw=true)]
	public partial class VirtualMovie : global::Java.Lang.Object {

		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/VirtualMovie$PacketChunk", DoNotGenerateAcw=true)]
		public sealed partial class PacketChunk : global::Java.Lang.Object {

		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming']/class[@name='VirtualTrack.VirtualEdit']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/VirtualTrack$VirtualEdit", DoNotGenerateAcw=true)]
	public partial class VirtualTrackVirtualEdit : global::Java.Lang.Object {
	}
}

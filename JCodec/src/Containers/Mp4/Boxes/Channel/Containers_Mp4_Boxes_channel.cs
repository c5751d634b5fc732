using System;
using Java.Interop;

namespace JCodec.Containers.Mp4.Boxes.Channel {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes.channel']/class[@name='ChannelLayout']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/channel/ChannelLayout", DoNotGenerateAcw=true)]
	public sealed partial class ChannelLayout : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes.channel']/class[@name='ChannelUtils']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/channel/ChannelUtils", DoNotGenerateAcw=true)]
	public sealed partial class ChannelUtils : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes.channel']/class[@name='Label']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/channel/Label", DoNotGenerateAcw=true)]
	public sealed partial class Label : global::Java.Lang.Object {

	}
}

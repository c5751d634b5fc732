/*
 * Binds the MP4/QuickTime box classes of org.jcodec.containers.mp4.boxes to C# types, keyed by JNI
 * class name, with DoNotGenerateAcw because the Java classes already exist. Box is the abstract
 * root. FullBox, LeafBox and NodeBox derive from it, and MediaInfoBox and SampleEntry derive from
 * NodeBox; AvcCBox in the H264 Mp4 namespace also extends Box. The remaining box classes declared
 * here derive straight from Java.Lang.Object. Nested Java classes such as the MyFactory types and
 * SampleToChunkEntry are registered with '$' in their JNI names.
 */
using System;
using Java.Interop;

namespace JCodec.Containers.Mp4.Boxes {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='AliasBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/AliasBox", DoNotGenerateAcw=true)]
	public partial class AliasBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/AliasBox$ExtraField", DoNotGenerateAcw=true)]
		public sealed partial class ExtraField : global::Java.Lang.Object {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='AudioSampleEntry']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/AudioSampleEntry", DoNotGenerateAcw=true)]
	public partial class AudioSampleEntry : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/AudioSampleEntry$MyFactory", DoNotGenerateAcw=true)]
		public partial class MyFactory : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='AVC1Box']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/AVC1Box", DoNotGenerateAcw=true)]
	public sealed partial class AVC1Box : global::Java.Lang.Object {


	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='Box']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/Box", DoNotGenerateAcw=true)]
	public abstract partial class Box : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='BoxFactory']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/BoxFactory", DoNotGenerateAcw=true)]
	public sealed partial class BoxFactory : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ChannelBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ChannelBox", DoNotGenerateAcw=true)]
	public sealed partial class ChannelBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ChannelBox$ChannelDescription", DoNotGenerateAcw=true)]
		public sealed partial class ChannelDescription : global::Java.Lang.Object {

		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ChunkOffsets64Box']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ChunkOffsets64Box", DoNotGenerateAcw=true)]
	public partial class ChunkOffsets64Box : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ChunkOffsetsBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ChunkOffsetsBox", DoNotGenerateAcw=true)]
	public partial class ChunkOffsetsBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='CleanApertureExtension']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/CleanApertureExtension", DoNotGenerateAcw=true)]
	public partial class CleanApertureExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ClearApertureBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ClearApertureBox", DoNotGenerateAcw=true)]
	public sealed partial class ClearApertureBox : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ClipRegionBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ClipRegionBox", DoNotGenerateAcw=true)]
	public sealed partial class ClipRegionBox : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ColorExtension']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ColorExtension", DoNotGenerateAcw=true)]
	public sealed partial class ColorExtension : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='CompositionOffsetsBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/CompositionOffsetsBox", DoNotGenerateAcw=true)]
	public partial class CompositionOffsetsBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/CompositionOffsetsBox$Entry", DoNotGenerateAcw=true)]
		public partial class Entry : global::Java.Lang.Object {

		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='DataInfoBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/DataInfoBox", DoNotGenerateAcw=true)]
	public partial class DataInfoBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='DataRefBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/DataRefBox", DoNotGenerateAcw=true)]
	public partial class DataRefBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/DataRefBox$MyFactory", DoNotGenerateAcw=true)]
		public partial class MyFactory : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='Edit']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/Edit", DoNotGenerateAcw=true)]
	public partial class Edit : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='EditListBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/EditListBox", DoNotGenerateAcw=true)]
	public partial class EditListBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='EncodedPixelBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/EncodedPixelBox", DoNotGenerateAcw=true)]
	public sealed partial class EncodedPixelBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='EndianBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/EndianBox", DoNotGenerateAcw=true)]
	public sealed partial class EndianBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/EndianBox$Endian", DoNotGenerateAcw=true)]
		public sealed partial class Endian : global::Java.Lang.Object {}

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='FielExtension']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/FielExtension", DoNotGenerateAcw=true)]
	public sealed partial class FielExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='FileTypeBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/FileTypeBox", DoNotGenerateAcw=true)]
	public sealed partial class FileTypeBox : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='FormatBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/FormatBox", DoNotGenerateAcw=true)]
	public sealed partial class FormatBox : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='FullBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/FullBox", DoNotGenerateAcw=true)]
	public partial class FullBox : JCodec.Containers.Mp4.Boxes.Box {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='GamaExtension']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/GamaExtension", DoNotGenerateAcw=true)]
	public sealed partial class GamaExtension : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='GenericMediaInfoBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/GenericMediaInfoBox", DoNotGenerateAcw=true)]
	public sealed partial class GenericMediaInfoBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='HandlerBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/HandlerBox", DoNotGenerateAcw=true)]
	public sealed partial class HandlerBox : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='Header']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/Header", DoNotGenerateAcw=true)]
	public partial class Header : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='LeafBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/LeafBox", DoNotGenerateAcw=true)]
	public partial class LeafBox : JCodec.Containers.Mp4.Boxes.Box {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='LoadSettingsBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/LoadSettingsBox", DoNotGenerateAcw=true)]
	public sealed partial class LoadSettingsBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='MediaBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/MediaBox", DoNotGenerateAcw=true)]
	public sealed partial class MediaBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='MediaHeaderBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/MediaHeaderBox", DoNotGenerateAcw=true)]
	public partial class MediaHeaderBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='MediaInfoBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/MediaInfoBox", DoNotGenerateAcw=true)]
	public partial class MediaInfoBox : global::JCodec.Containers.Mp4.Boxes.NodeBox {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='MovieBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/MovieBox", DoNotGenerateAcw=true)]
	public sealed partial class MovieBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='MovieHeaderBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/MovieHeaderBox", DoNotGenerateAcw=true)]
	public partial class MovieHeaderBox : global::Java.Lang.Object {
	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='MP4ABox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/MP4ABox", DoNotGenerateAcw=true)]
	public sealed partial class MP4ABox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NameBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/NameBox", DoNotGenerateAcw=true)]
	public sealed partial class NameBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='NodeBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/NodeBox", DoNotGenerateAcw=true)]
	public partial class NodeBox : JCodec.Containers.Mp4.Boxes.Box {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='PixelAspectExt']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/PixelAspectExt", DoNotGenerateAcw=true)]
	public sealed partial class PixelAspectExt : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='ProductionApertureBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/ProductionApertureBox", DoNotGenerateAcw=true)]
	public class ProductionApertureBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='SampleDescriptionBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SampleDescriptionBox", DoNotGenerateAcw=true)]
	public partial class SampleDescriptionBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SampleDescriptionBox$MyFactory", DoNotGenerateAcw=true)]
		public partial class MyFactory : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='SampleEntry']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SampleEntry", DoNotGenerateAcw=true)]
	public abstract partial class SampleEntry : JCodec.Containers.Mp4.Boxes.NodeBox {
		/// <summary>
		/// SampleEntry is abstract, so this wrapping constructor is protected for subclasses to
		/// chain through. It passes the Java reference and its ownership mode to NodeBox, which
		/// continues up through Box to Java.Lang.Object. There the handle is kept, or taken over,
		/// according to transfer.
		/// </summary>
		protected SampleEntry (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='SampleSizesBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SampleSizesBox", DoNotGenerateAcw=true)]
	public partial class SampleSizesBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='SampleToChunkBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SampleToChunkBox", DoNotGenerateAcw=true)]
	public partial class SampleToChunkBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SampleToChunkBox$SampleToChunkEntry", DoNotGenerateAcw=true)]
		public partial class SampleToChunkEntry : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='SoundMediaHeaderBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SoundMediaHeaderBox", DoNotGenerateAcw=true)]
	public sealed partial class SoundMediaHeaderBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='SyncSamplesBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/SyncSamplesBox", DoNotGenerateAcw=true)]
	public partial class SyncSamplesBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='TimecodeMediaInfoBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TimecodeMediaInfoBox", DoNotGenerateAcw=true)]
	public sealed partial class TimecodeMediaInfoBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='TimecodeSampleEntry']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TimecodeSampleEntry", DoNotGenerateAcw=true)]
	public partial class TimecodeSampleEntry : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TimecodeSampleEntry$MyFactory", DoNotGenerateAcw=true)]
		public partial class MyFactory : global::Java.Lang.Object {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='TimeToSampleBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TimeToSampleBox", DoNotGenerateAcw=true)]
	public partial class TimeToSampleBox : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TimeToSampleBox$TimeToSampleEntry", DoNotGenerateAcw=true)]
		public partial class TimeToSampleEntry : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='TrackHeaderBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TrackHeaderBox", DoNotGenerateAcw=true)]
	public partial class TrackHeaderBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='TrakBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/TrakBox", DoNotGenerateAcw=true)]
	public sealed partial class TrakBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='UrlBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/UrlBox", DoNotGenerateAcw=true)]
	public partial class UrlBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='VideoMediaHeaderBox']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/VideoMediaHeaderBox", DoNotGenerateAcw=true)]
	public sealed partial class VideoMediaHeaderBox : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='VideoSampleEntry']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/VideoSampleEntry", DoNotGenerateAcw=true)]
	public partial class VideoSampleEntry : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/VideoSampleEntry$MyFactory", DoNotGenerateAcw=true)]
		public partial class MyFactory : global::Java.Lang.Object {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.boxes']/class[@name='WaveExtension']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/WaveExtension", DoNotGenerateAcw=true)]
	public partial class WaveExtension : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/boxes/WaveExtension$MyFactory", DoNotGenerateAcw=true)]
		public partial class MyFactory : global::Java.Lang.Object {}
	}
}

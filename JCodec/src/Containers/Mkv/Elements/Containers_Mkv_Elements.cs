/*
 * Binds the Matroska element classes of org.jcodec.containers.mkv.elements to C# types, keyed by
 * their JNI names. Most of them derive from MasterElement, either directly or through
 * BlockElement. Block, BlockGroup and Frame form a deeper chain under BlockElement. MatroskaBlock,
 * MatroskaCluster and Track derive straight from Java.Lang.Object instead. Each (IntPtr,
 * JniHandleOwnership) constructor passes the reference and ownership mode up its base chain until
 * it reaches Java.Lang.Object, which holds the handle for the wrapper's lifetime.
 */
using System;
using Java.Interop;

namespace JCodec.Containers.Mkv.Elements {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Attachments']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Attachments", DoNotGenerateAcw=true)]
	public sealed partial class Attachments : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// Attachments is sealed, so no subclass needs this constructor and internal is enough. The
		/// binding runtime finds this signature through reflection when it has to wrap a Java
		/// Attachments reference.
		/// </summary>
		internal Attachments (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Block']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Block", DoNotGenerateAcw=true)]
	public partial class Block : JCodec.Containers.Mkv.Elements.BlockElement {
		/// <summary>
		/// Block is neither sealed nor abstract, yet this constructor is protected. That lets Frame
		/// chain through it, while outside code cannot wrap raw handles as Block directly.
		/// </summary>
		protected Block (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='BlockElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/BlockElement", DoNotGenerateAcw=true)]
	public abstract partial class BlockElement : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// BlockElement is abstract and sits between MasterElement and the block types. Both Block
		/// and BlockGroup route their handle through here on the way to MasterElement.
		/// </summary>
		protected BlockElement (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='BlockGroup']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/BlockGroup", DoNotGenerateAcw=true)]
	public sealed partial class BlockGroup : JCodec.Containers.Mkv.Elements.BlockElement {
		/// <summary>
		/// BlockGroup is a sealed sibling of Block under BlockElement. Its reference goes through
		/// BlockElement and then MasterElement. The transfer mode is passed along unchanged, so the
		/// handle is claimed only once, at Java.Lang.Object.
		/// </summary>
		internal BlockGroup (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Chapters']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Chapters", DoNotGenerateAcw=true)]
	public sealed partial class Chapters : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// Chapters wraps a Java Chapters instance directly under MasterElement. The
		/// JniHandleOwnership value decides whether the caller's local reference is taken over, and
		/// so released by the wrapper, or left alone.
		/// </summary>
		internal Chapters (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Cluster']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Cluster", DoNotGenerateAcw=true)]
	public partial class Cluster : JCodec.Containers.Mkv.Ebml.MasterElement {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='CuePoint']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/CuePoint", DoNotGenerateAcw=true)]
	public sealed partial class CuePoint : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// CuePoint is sealed and has an internal constructor. Its reference goes one level up to
		/// MasterElement, which matches the Java superclass named in the Register attribute
		/// hierarchy.
		/// </summary>
		internal CuePoint (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='CueTrackPosition']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/CueTrackPosition", DoNotGenerateAcw=true)]
	public sealed partial class CueTrackPosition : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// CueTrackPosition wraps a Java reference through MasterElement. Like the other sealed
		/// element types, only the runtime and this assembly can build it from a raw handle.
		/// </summary>
		internal CueTrackPosition (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='EBML']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/EBML", DoNotGenerateAcw=true)]
	public sealed partial class EBML : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// The managed type is named EBML in upper case to match the Java class
		/// org/jcodec/containers/mkv/elements/EBML exactly. It is a separate type from the
		/// JCodec.Containers.Mkv.Ebml namespace.
		/// </summary>
		internal EBML (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Frame']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Frame", DoNotGenerateAcw=true)]
	public sealed partial class Frame : JCodec.Containers.Mkv.Elements.Block {
		/// <summary>
		/// Frame has the longest chain in this file: Frame, then Block, then BlockElement, then
		/// MasterElement, then Element. The IntPtr passes through each level unchanged. This Frame
		/// is distinct from the Frame types in JCodec.Common.Model and JCodec.Codecs.H264.IO.Model,
		/// and its namespace tells them apart.
		/// </summary>
		internal Frame (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Info']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Info", DoNotGenerateAcw=true)]
	public sealed partial class Info : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// Info is sealed and derives from MasterElement. The runtime calls this constructor with
		/// the incoming handle and its ownership mode when it surfaces a Java Info object to C#.
		/// </summary>
		internal Info (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='MatroskaBlock']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/MatroskaBlock", DoNotGenerateAcw=true)]
	public sealed partial class MatroskaBlock : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='MatroskaCluster']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/MatroskaCluster", DoNotGenerateAcw=true)]
	public sealed partial class MatroskaCluster : global::Java.Lang.Object {
	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Seek']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Seek", DoNotGenerateAcw=true)]
	public sealed partial class Seek : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// Seek wraps a Java Seek element under MasterElement. The sealed class keeps its
		/// raw-handle constructor internal, so wrappers come only from the binding runtime or this
		/// assembly.
		/// </summary>
		internal Seek (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='SeekHead']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/SeekHead", DoNotGenerateAcw=true)]
	public sealed partial class SeekHead : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// SeekHead's handle is forwarded to MasterElement. The JNI name in Register must match the
		/// Java class exactly, or the runtime will not pick this type when wrapping.
		/// </summary>
		internal SeekHead (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='SimpleTag']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/SimpleTag", DoNotGenerateAcw=true)]
	public sealed partial class SimpleTag : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// SimpleTag is a sealed MasterElement subtype. This constructor only forwards the
		/// reference and ownership and does no other work.
		/// </summary>
		internal SimpleTag (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='TagEntry']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/TagEntry", DoNotGenerateAcw=true)]
	public sealed partial class TagEntry : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// TagEntry forwards its reference to MasterElement, the same way as Tags and SimpleTag,
		/// which are registered alongside it.
		/// </summary>
		internal TagEntry (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Tags']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Tags", DoNotGenerateAcw=true)]
	public sealed partial class Tags : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// Tags is sealed and derives from MasterElement. The transfer argument must describe the
		/// handle correctly, because Java.Lang.Object acts on it, for example by releasing a
		/// transferred local reference.
		/// </summary>
		internal Tags (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Track']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Track", DoNotGenerateAcw=true)]
	public partial class Track : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='TrackEntry']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/TrackEntry", DoNotGenerateAcw=true)]
	public partial class TrackEntry : JCodec.Containers.Mkv.Ebml.MasterElement {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='TrackEntryElement']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/TrackEntryElement", DoNotGenerateAcw=true)]
	public abstract partial class TrackEntryElement : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// TrackEntryElement is abstract, so its constructor is protected and can only be reached
		/// from subclasses. The nested TrackType is registered as TrackEntryElement$TrackType,
		/// where the '$' marks a nested class in JNI naming.
		/// </summary>
		protected TrackEntryElement (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='TrackEntryElement.TrackType']"
		[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/TrackEntryElement$TrackType", DoNotGenerateAcw=true)]
		public sealed partial class TrackType : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Tracks']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mkv/elements/Tracks", DoNotGenerateAcw=true)]
	public sealed partial class Tracks : JCodec.Containers.Mkv.Ebml.MasterElement {
		/// <summary>
		/// Tracks is sealed and derives from MasterElement. Its internal raw-handle constructor
		/// passes the reference up unchanged.
		/// </summary>
		internal Tracks (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}

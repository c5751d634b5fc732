/*
 * Binds a Java demuxer-track class so managed code can use it through JNI. Protected properties
 * read and write the Java object's instance fields, virtual members call the matching Java
 * methods, and the static n_ methods are entry points that let Java call back into managed
 * overrides. Class, field and method IDs are looked up on first use and cached in static fields
 * shared by all instances. Each call is virtual when the runtime type equals ThresholdType and
 * nonvirtual to this Java class otherwise. Abstract members have no body here, so a managed
 * subclass must supply them, and Java reaches them through the handler delegates named in each
 * Register attribute.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace JCodec.Containers.Mp4.Demuxer {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']"
	public abstract partial class AbstractMP4DemuxerTrack : global::Java.Lang.Object, global::JCodec.Common.IDemuxerTrack {

		/// <summary>
		/// Cached JNI field ID for the Java long-array field. It stays zero until the getter or
		/// setter first needs it, and is then reused by every instance because field IDs belong to
		/// the class, not to an object.
		/// </summary>
		static IntPtr chunkOffsets_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='chunkOffsets']"
		[Register ("chunkOffsets")]
		protected global::System.Collections.Generic.IList<long> ChunkOffsets {
			// Each read is a fresh JNI round trip that wraps whatever array the Java field holds
			// at that moment, so two reads give two separate wrapper objects.
			get {
				// Looks up the field ID once. "[J" is the JNI signature for long[], and if it does
				// not match the Java declaration the lookup fails on the first access, not when
				// the class loads.
				if (chunkOffsets_jfieldId == IntPtr.Zero)
					chunkOffsets_jfieldId = JNIEnv.GetFieldID (class_ref, "chunkOffsets", "[J");
				// TransferLocalRef gives the local reference returned by GetObjectField to the new
				// wrapper, which then owns it and releases it; the caller keeps no reference to
				// free.
				return global::Android.Runtime.JavaArray<long>.FromJniHandle (JNIEnv.GetObjectField (Handle, chunkOffsets_jfieldId), JniHandleOwnership.TransferLocalRef);
			}

			// The setter points the Java field at a Java array built from the managed list, so the
			// array must be convertible to long elements.
			set {
				if (chunkOffsets_jfieldId == IntPtr.Zero)
					chunkOffsets_jfieldId = JNIEnv.GetFieldID (class_ref, "chunkOffsets", "[J");
				// Converts the managed list into a JNI local reference to a Java long array. That
				// reference is valid only on this thread until it is deleted.
				IntPtr native_value = global::Android.Runtime.JavaArray<long>.ToLocalJniHandle (value);
				try {
					// Storing the reference in the Java object's field keeps the array reachable
					// on the Java side, independent of the local reference.
					JNIEnv.SetField (Handle, chunkOffsets_jfieldId, native_value);
				} finally {
					// Deleting the local reference in finally frees its slot in the JNI local
					// reference table even when SetField throws. Without this, many sets within
					// one native frame could fill the table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached field ID for the Java long field; its "J" signature must stay paired with the C#
		/// long type.
		/// </summary>
		static IntPtr pts_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='pts']"
		[Register ("pts")]
		protected long Pts {
			get {
				if (pts_jfieldId == IntPtr.Zero)
					pts_jfieldId = JNIEnv.GetFieldID (class_ref, "pts", "J");
				// A primitive field is read by value, so no reference ownership is involved,
				// unlike the array-valued properties.
				return JNIEnv.GetLongField (Handle, pts_jfieldId);
			}

			set {
				if (pts_jfieldId == IntPtr.Zero)
					pts_jfieldId = JNIEnv.GetFieldID (class_ref, "pts", "J");
				// The value goes straight into the Java field; there is no local reference to
				// release, so the finally block has nothing to do.
				try {
					JNIEnv.SetField (Handle, pts_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached field ID for the SampleEntry array. The signature names the element class by its
		/// full JNI path, which must match the Java declaration exactly.
		/// </summary>
		static IntPtr sampleEntries_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='sampleEntries']"
		[Register ("sampleEntries")]
		protected global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Boxes.SampleEntry> SampleEntries {
			// Returns the Java array wrapped as a managed list of SampleEntry wrappers; each
			// access goes through JNI.
			get {
				if (sampleEntries_jfieldId == IntPtr.Zero)
					sampleEntries_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleEntries", "[Lorg/jcodec/containers/mp4/boxes/SampleEntry;");
				return global::Android.Runtime.JavaArray<JCodec.Containers.Mp4.Boxes.SampleEntry>.FromJniHandle (JNIEnv.GetObjectField (Handle, sampleEntries_jfieldId), JniHandleOwnership.TransferLocalRef);
			}

			// Replaces the Java array with one built from the managed list, then frees the
			// temporary local reference as the long-array setter does.
			set {
				if (sampleEntries_jfieldId == IntPtr.Zero)
					sampleEntries_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleEntries", "[Lorg/jcodec/containers/mp4/boxes/SampleEntry;");
				IntPtr native_value = global::Android.Runtime.JavaArray<JCodec.Containers.Mp4.Boxes.SampleEntry>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sampleEntries_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached field ID for the array of nested-class entries.
		/// </summary>
		static IntPtr sampleToChunks_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='sampleToChunks']"
		[Register ("sampleToChunks")]
		protected global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Boxes.SampleToChunkBox.SampleToChunkEntry> SampleToChunks {
			get {
				if (sampleToChunks_jfieldId == IntPtr.Zero)
					sampleToChunks_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleToChunks", "[Lorg/jcodec/containers/mp4/boxes/SampleToChunkBox$SampleToChunkEntry;");
				return global::Android.Runtime.JavaArray<JCodec.Containers.Mp4.Boxes.SampleToChunkBox.SampleToChunkEntry>.FromJniHandle (JNIEnv.GetObjectField (Handle, sampleToChunks_jfieldId), JniHandleOwnership.TransferLocalRef);
			}

			set {
				if (sampleToChunks_jfieldId == IntPtr.Zero)
					sampleToChunks_jfieldId = JNIEnv.GetFieldID (class_ref, "sampleToChunks", "[Lorg/jcodec/containers/mp4/boxes/SampleToChunkBox$SampleToChunkEntry;");
				// Builds a Java array of the nested entry type. The local reference is deleted in
				// the finally block whether or not SetField succeeds.
				IntPtr native_value = global::Android.Runtime.JavaArray<JCodec.Containers.Mp4.Boxes.SampleToChunkBox.SampleToChunkEntry>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sampleToChunks_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached field ID for the Java int field; "I" is the JNI signature for a 32-bit int.
		/// </summary>
		static IntPtr stcoInd_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='stcoInd']"
		[Register ("stcoInd")]
		protected int StcoInd {
			get {
				if (stcoInd_jfieldId == IntPtr.Zero)
					stcoInd_jfieldId = JNIEnv.GetFieldID (class_ref, "stcoInd", "I");
				// Every get is a separate JNI call. A managed read-modify-write such as StcoInd++
				// therefore takes two calls and is not one step with respect to other threads that
				// use the same Java object.
				return JNIEnv.GetIntField (Handle, stcoInd_jfieldId);
			}

			set {
				if (stcoInd_jfieldId == IntPtr.Zero)
					stcoInd_jfieldId = JNIEnv.GetFieldID (class_ref, "stcoInd", "I");
				try {
					JNIEnv.SetField (Handle, stcoInd_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached field ID for stscInd, handled like the other int fields.
		/// </summary>
		static IntPtr stscInd_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='stscInd']"
		[Register ("stscInd")]
		protected int StscInd {
			get {
				if (stscInd_jfieldId == IntPtr.Zero)
					stscInd_jfieldId = JNIEnv.GetFieldID (class_ref, "stscInd", "I");
				// Returns the current Java value on every read; nothing is cached on the managed
				// side, so Java-side changes are seen at once.
				return JNIEnv.GetIntField (Handle, stscInd_jfieldId);
			}

			set {
				if (stscInd_jfieldId == IntPtr.Zero)
					stscInd_jfieldId = JNIEnv.GetFieldID (class_ref, "stscInd", "I");
				try {
					JNIEnv.SetField (Handle, stscInd_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached field ID for sttsInd.
		/// </summary>
		static IntPtr sttsInd_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='sttsInd']"
		[Register ("sttsInd")]
		protected int SttsInd {
			get {
				if (sttsInd_jfieldId == IntPtr.Zero)
					sttsInd_jfieldId = JNIEnv.GetFieldID (class_ref, "sttsInd", "I");
				// Reads the int directly from the Java object's field.
				return JNIEnv.GetIntField (Handle, sttsInd_jfieldId);
			}

			set {
				if (sttsInd_jfieldId == IntPtr.Zero)
					sttsInd_jfieldId = JNIEnv.GetFieldID (class_ref, "sttsInd", "I");
				try {
					JNIEnv.SetField (Handle, sttsInd_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached field ID for sttsSubInd.
		/// </summary>
		static IntPtr sttsSubInd_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='sttsSubInd']"
		[Register ("sttsSubInd")]
		protected int SttsSubInd {
			get {
				if (sttsSubInd_jfieldId == IntPtr.Zero)
					sttsSubInd_jfieldId = JNIEnv.GetFieldID (class_ref, "sttsSubInd", "I");
				// Like the other int properties, a read-then-write pair from managed code is two
				// JNI calls, not one.
				return JNIEnv.GetIntField (Handle, sttsSubInd_jfieldId);
			}

			set {
				if (sttsSubInd_jfieldId == IntPtr.Zero)
					sttsSubInd_jfieldId = JNIEnv.GetFieldID (class_ref, "sttsSubInd", "I");
				try {
					JNIEnv.SetField (Handle, sttsSubInd_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached field ID for the array of nested time-to-sample entries; its signature uses "$"
		/// for the nested class.
		/// </summary>
		static IntPtr timeToSamples_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/field[@name='timeToSamples']"
		[Register ("timeToSamples")]
		protected global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Boxes.TimeToSampleBox.TimeToSampleEntry> TimeToSamples {
			get {
				if (timeToSamples_jfieldId == IntPtr.Zero)
					timeToSamples_jfieldId = JNIEnv.GetFieldID (class_ref, "timeToSamples", "[Lorg/jcodec/containers/mp4/boxes/TimeToSampleBox$TimeToSampleEntry;");
				// Wraps the Java array and takes ownership of the local reference through
				// TransferLocalRef.
				return global::Android.Runtime.JavaArray<JCodec.Containers.Mp4.Boxes.TimeToSampleBox.TimeToSampleEntry>.FromJniHandle (JNIEnv.GetObjectField (Handle, timeToSamples_jfieldId), JniHandleOwnership.TransferLocalRef);
			}

			set {
				if (timeToSamples_jfieldId == IntPtr.Zero)
					timeToSamples_jfieldId = JNIEnv.GetFieldID (class_ref, "timeToSamples", "[Lorg/jcodec/containers/mp4/boxes/TimeToSampleBox$TimeToSampleEntry;");
				// Converts the managed list to a Java array of the nested type before storing it.
				// The temporary reference is released in the finally block.
				IntPtr native_value = global::Android.Runtime.JavaArray<JCodec.Containers.Mp4.Boxes.TimeToSampleBox.TimeToSampleEntry>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, timeToSamples_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Holds the JNI class reference once FindClass has filled it; every field ID, method ID
		/// and constructor lookup in this class goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass receives the cache field by reference, so only the first call resolves
				// the class by its slash-separated JNI name; later calls reuse the stored handle.
				return JNIEnv.FindClass ("org/jcodec/containers/mp4/demuxer/AbstractMP4DemuxerTrack", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own method bodies the nonvirtual branches call when a managed
		/// subclass is involved.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this value. If they are equal, no managed override
		/// can be on the path and a plain virtual Java call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AbstractMP4DemuxerTrack); }
		}

		/// <summary>
		/// Lets the runtime wrap a Java object that already exists. The transfer argument says
		/// whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AbstractMP4DemuxerTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the delegate Java invokes for getBox on an object backed by a managed subclass.
		/// Keeping it in a static field means it is created once and is not garbage-collected while
		/// Java may still call it.
		/// </summary>
		static Delegate cb_getBox;
#pragma warning disable 0169
		static IntPtr id_getBox;
#pragma warning restore 0169
		/// <summary>
		/// Java calls this when getBox runs on a managed-backed object. DoNotTransfer is used
		/// because the this-reference belongs to the JNI caller, and the returned TrakBox becomes a
		/// new local reference for Java to receive.
		/// </summary>
		static IntPtr n_GetBox (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Box);
		}

		static Delegate cb_getCurFrame;
#pragma warning disable 0169
		static IntPtr id_getCurFrame;
#pragma warning restore 0169
		/// <summary>
		/// Returns the managed CurFrame value to Java as a primitive long, so no conversion or
		/// reference handling is needed.
		/// </summary>
		static long n_GetCurFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurFrame;
		}

		static Delegate cb_getDuration;
#pragma warning disable 0169
		static IntPtr id_getDuration;
#pragma warning restore 0169
		/// <summary>
		/// Runs the managed Duration getter, which may be an override, and turns the RationalLarge
		/// result into a local reference for Java.
		/// </summary>
		static IntPtr n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Duration);
		}

		static Delegate cb_getEdits;
#pragma warning disable 0169
		static IntPtr id_getEdits;
#pragma warning restore 0169
		/// <summary>
		/// Java expects a java.util.List, so the managed list is converted with
		/// JavaList.ToLocalJniHandle before it is returned.
		/// </summary>
		static IntPtr n_GetEdits (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Boxes.Edit>.ToLocalJniHandle (__this.Edits);
		}

		static Delegate cb_getFourcc;
#pragma warning disable 0169
		static IntPtr id_getFourcc;
#pragma warning restore 0169
		/// <summary>
		/// Builds a new Java string local reference from the managed Fourcc result.
		/// </summary>
		static IntPtr n_GetFourcc (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Fourcc);
		}

		static Delegate cb_getFrameCount;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on FrameCount. Because FrameCount is abstract, this
		/// delegate is the only way a Java call reaches the subclass implementation.
		/// </summary>
		static Delegate GetGetFrameCountHandler ()
		{
			if (cb_getFrameCount == null)
				cb_getFrameCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFrameCount);
			return cb_getFrameCount;
		}

		/// <summary>
		/// Returns the subclass's FrameCount directly as a Java long.
		/// </summary>
		static long n_GetFrameCount (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FrameCount;
		}
#pragma warning restore 0169

		static Delegate cb_getName;
#pragma warning disable 0169
		static IntPtr id_getName;
#pragma warning restore 0169
		/// <summary>
		/// Converts the managed Name string into a new Java string for the caller.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}

		static Delegate cb_getNo;
#pragma warning disable 0169
		static IntPtr id_getNo;
#pragma warning restore 0169
		/// <summary>
		/// Returns the managed No value as a Java int.
		/// </summary>
		static int n_GetNo (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.No;
		}

		static Delegate cb_getTimescale;
#pragma warning disable 0169
		static IntPtr id_getTimescale;
#pragma warning restore 0169
		/// <summary>
		/// Returns the managed Timescale as a Java long.
		/// </summary>
		static long n_GetTimescale (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Timescale;
		}

		static Delegate cb_getType;
#pragma warning disable 0169
		static IntPtr id_getType;
#pragma warning restore 0169
		/// <summary>
		/// Wraps the managed TrackType result as a local reference for Java.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Type);
		}

		static Delegate cb_canSeek_J;
#pragma warning disable 0169
		static IntPtr id_canSeek_J;
#pragma warning restore 0169
		/// <summary>
		/// Passes the Java long argument unchanged to the managed CanSeek and returns its bool as
		/// the Java boolean.
		/// </summary>
		static bool n_CanSeek_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanSeek (p0);
		}

		static Delegate cb_getSampleEntries;
#pragma warning disable 0169
		static IntPtr id_getSampleEntries;
#pragma warning restore 0169
		/// <summary>
		/// NewArray turns the managed SampleEntry[] returned by GetSampleEntries into a Java object
		/// array.
		/// </summary>
		static IntPtr n_GetSampleEntries (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetSampleEntries ());
		}

		static Delegate cb_gotoFrame_J;
#pragma warning disable 0169
		static IntPtr id_gotoFrame_J;
#pragma warning restore 0169
		static bool n_GotoFrame_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GotoFrame (p0);
		}

		static Delegate cb_nextChunk;
#pragma warning disable 0169
		static IntPtr id_nextChunk;
#pragma warning restore 0169
		/// <summary>
		/// Void callback: runs the managed NextChunk, which may be an override, and returns nothing
		/// to Java.
		/// </summary>
		static void n_NextChunk (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NextChunk ();
		}

		static Delegate cb_nextFrame_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Wraps the incoming ByteBuffer without taking ownership, because Java still owns that
		/// reference, then hands the subclass's MP4Packet back as a local reference.
		/// </summary>
		static IntPtr n_NextFrame_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Containers.Mp4.MP4Packet __ret = __this.NextFrame (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate cb_pts2Sample_JI;
#pragma warning disable 0169
		static IntPtr id_pts2Sample_JI;
#pragma warning restore 0169
		/// <summary>
		/// Both primitive arguments (long, int) pass straight through to Pts2Sample.
		/// </summary>
		static int n_Pts2Sample_JI (IntPtr jnienv, IntPtr native__this, long p0, int p1)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Pts2Sample (p0, p1);
		}

		static Delegate cb_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI;
#pragma warning disable 0169
		static IntPtr id_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI;
#pragma warning restore 0169
		/// <summary>
		/// The two object arguments are wrapped with DoNotTransfer and the two primitives pass as
		/// they are. The ByteBuffer result goes back to Java as a local reference.
		/// </summary>
		static IntPtr n_ReadPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, long p2, int p3)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Common.ISeekableByteChannel p0 = global::Java.Lang.Object.GetObject<global::JCodec.Common.ISeekableByteChannel> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer __ret = __this.ReadPacketData (p0, p1, p2, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		static Delegate cb_seek_D;
#pragma warning disable 0169
		static IntPtr id_seek_D;
#pragma warning restore 0169
		/// <summary>
		/// The double overload has its own JNI signature, (D)V, and so its own callback separate
		/// from the long overload. It returns nothing.
		/// </summary>
		static void n_Seek_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Seek (p0);
		}

		static Delegate cb_seek_J;
#pragma warning disable 0169
		static IntPtr id_seek_J;
#pragma warning restore 0169
		/// <summary>
		/// The long overload, signature (J)Z, returns the managed bool to Java.
		/// </summary>
		static bool n_Seek_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Seek (p0);
		}

		static Delegate cb_seekPointer_J;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on the abstract SeekPointer, so Java calls to
		/// seekPointer reach the subclass through this delegate.
		/// </summary>
		static Delegate GetSeekPointer_JHandler ()
		{
			if (cb_seekPointer_J == null)
				cb_seekPointer_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SeekPointer_J);
			return cb_seekPointer_J;
		}

		/// <summary>
		/// Forwards the long argument to the subclass's SeekPointer implementation.
		/// </summary>
		static void n_SeekPointer_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SeekPointer (p0);
		}
#pragma warning restore 0169

		static Delegate cb_shiftPts_J;
#pragma warning disable 0169
		static IntPtr id_shiftPts_J;
#pragma warning restore 0169
		/// <summary>
		/// Passes a long in and returns the managed ShiftPts result as a long.
		/// </summary>
		static long n_ShiftPts_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShiftPts (p0);
		}

		static Delegate cb_nextFrame;
		/// <summary>
		/// The no-argument nextFrame has a different JNI signature from the ByteBuffer overload and
		/// returns a Packet, so it needs a separate callback and cache field.
		/// </summary>
		static IntPtr n_NextFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack __this = global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Demuxer.AbstractMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::JCodec.Common.Model.Packet __ret = __this.NextFrame ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}

#pragma warning restore 0169
		/// <summary>
		/// Cached method ID for the Java constructor that takes a TrakBox.
		/// </summary>
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_TrakBox_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/constructor[@name='AbstractMP4DemuxerTrack' and count(parameter)=1 and parameter[1][@type='org.jcodec.containers.mp4.boxes.TrakBox']]"
		[Register (".ctor", "(Lorg/jcodec/containers/mp4/boxes/TrakBox;)V", "")]
		public unsafe AbstractMP4DemuxerTrack (global::JCodec.Containers.Mp4.Boxes.TrakBox p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor receives no handle, so Handle is nonzero here only if the
			// runtime has already bound this wrapper to a Java object. In that case no second Java
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument block lives on the stack. This works because both create-instance
				// calls use it before the constructor returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a managed subclass, the Java class to create is taken from the managed type,
				// so Java instantiates the subclass's own Java counterpart, whose overrides call
				// back into managed code; the signature selects the TrakBox constructor.
				if (GetType () != typeof (AbstractMP4DemuxerTrack)) {
					// Allocation and construction are split so SetHandle binds this wrapper before
					// the Java constructor runs. Any virtual call made from that constructor can
					// then find its managed peer.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/TrakBox;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/TrakBox;)V", __args);
					return;
				}

				// When the runtime type is this class itself, the cached constructor ID on
				// class_ref is used instead of resolving the class from the managed type.
				if (id_ctor_Lorg_jcodec_containers_mp4_boxes_TrakBox_ == IntPtr.Zero)
					id_ctor_Lorg_jcodec_containers_mp4_boxes_TrakBox_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/TrakBox;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_TrakBox_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_TrakBox_, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the getBox callback delegate on first request and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetGetBoxHandler ()
		{
			if (cb_getBox == null)
				cb_getBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBox);
			return cb_getBox;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getBox' and count(parameter)=0]"
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.TrakBox Box {
			// The attribute ties this getter to Java's getBox by name and signature and names
			// GetGetBoxHandler. That is how an override in a managed subclass gets called when
			// Java code calls getBox.
			[Register ("getBox", "()Lorg/jcodec/containers/mp4/boxes/TrakBox;", "GetGetBoxHandler")]
			get {
				if (id_getBox == IntPtr.Zero)
					id_getBox = JNIEnv.GetMethodID (class_ref, "getBox", "()Lorg/jcodec/containers/mp4/boxes/TrakBox;");
				try {

					// When a managed subclass overrides Box and calls the base getter, the
					// nonvirtual call runs this Java class's getBox body. A virtual call would
					// dispatch back to the override and loop.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.TrakBox> (JNIEnv.CallObjectMethod  (Handle, id_getBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.Boxes.TrakBox> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBox", "()Lorg/jcodec/containers/mp4/boxes/TrakBox;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the CurFrame callback delegate.
		/// </summary>
		static Delegate GetGetCurFrameHandler ()
		{
			if (cb_getCurFrame == null)
				cb_getCurFrame = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetCurFrame);
			return cb_getCurFrame;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getCurFrame' and count(parameter)=0]"
		public virtual unsafe long CurFrame {
			[Register ("getCurFrame", "()J", "GetGetCurFrameHandler")]
			get {
				if (id_getCurFrame == IntPtr.Zero)
					id_getCurFrame = JNIEnv.GetMethodID (class_ref, "getCurFrame", "()J");
				try {
					// The result is a primitive long, so it is returned without wrapping. The
					// nonvirtual branch looks the method ID up on each call instead of using
					// id_getCurFrame.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getCurFrame);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurFrame", "()J"));
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Duration callback delegate.
		/// </summary>
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDuration);
			return cb_getDuration;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getDuration' and count(parameter)=0]"
		public virtual unsafe global::JCodec.Common.Model.RationalLarge Duration {
			[Register ("getDuration", "()Lorg/jcodec/common/model/RationalLarge;", "GetGetDurationHandler")]
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()Lorg/jcodec/common/model/RationalLarge;");
				try {

					// The returned RationalLarge wrapper takes ownership of the local reference
					// from the call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.Model.RationalLarge> (JNIEnv.CallObjectMethod  (Handle, id_getDuration), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Common.Model.RationalLarge> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDuration", "()Lorg/jcodec/common/model/RationalLarge;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Edits callback delegate.
		/// </summary>
		static Delegate GetGetEditsHandler ()
		{
			if (cb_getEdits == null)
				cb_getEdits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEdits);
			return cb_getEdits;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getEdits' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::JCodec.Containers.Mp4.Boxes.Edit> Edits {
			[Register ("getEdits", "()Ljava/util/List;", "GetGetEditsHandler")]
			get {
				if (id_getEdits == IntPtr.Zero)
					id_getEdits = JNIEnv.GetMethodID (class_ref, "getEdits", "()Ljava/util/List;");
				try {

					// The Java List is wrapped as a JavaList of Edit, so list operations on the
					// result go through JNI.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Boxes.Edit>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getEdits), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaList<global::JCodec.Containers.Mp4.Boxes.Edit>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdits", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Fourcc callback delegate.
		/// </summary>
		static Delegate GetGetFourccHandler ()
		{
			if (cb_getFourcc == null)
				cb_getFourcc = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFourcc);
			return cb_getFourcc;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getFourcc' and count(parameter)=0]"
		public virtual unsafe string Fourcc {
			[Register ("getFourcc", "()Ljava/lang/String;", "GetGetFourccHandler")]
			get {
				if (id_getFourcc == IntPtr.Zero)
					id_getFourcc = JNIEnv.GetMethodID (class_ref, "getFourcc", "()Ljava/lang/String;");
				try {

					// GetString converts the Java string to a managed string and, through
					// TransferLocalRef, releases the local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFourcc), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFourcc", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getFrameCount' and count(parameter)=0]"
		public abstract long FrameCount {
			// Abstract, so there is no Java call here; a subclass must implement it, and Java
			// reaches that implementation through GetGetFrameCountHandler.
			[Register ("getFrameCount", "()J", "GetGetFrameCountHandler")] get;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Name callback delegate.
		/// </summary>
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {

					// Converts the returned Java string and releases its local reference, as
					// Fourcc does.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the No callback delegate.
		/// </summary>
		static Delegate GetGetNoHandler ()
		{
			if (cb_getNo == null)
				cb_getNo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNo);
			return cb_getNo;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getNo' and count(parameter)=0]"
		public virtual unsafe int No {
			[Register ("getNo", "()I", "GetGetNoHandler")]
			get {
				if (id_getNo == IntPtr.Zero)
					id_getNo = JNIEnv.GetMethodID (class_ref, "getNo", "()I");
				try {
					// The int comes back by value through CallIntMethod or its nonvirtual form.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getNo);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNo", "()I"));
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Timescale callback delegate.
		/// </summary>
		static Delegate GetGetTimescaleHandler ()
		{
			if (cb_getTimescale == null)
				cb_getTimescale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetTimescale);
			return cb_getTimescale;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getTimescale' and count(parameter)=0]"
		public virtual unsafe long Timescale {
			[Register ("getTimescale", "()J", "GetGetTimescaleHandler")]
			get {
				if (id_getTimescale == IntPtr.Zero)
					id_getTimescale = JNIEnv.GetMethodID (class_ref, "getTimescale", "()J");
				try {
					// The long comes back by value; there is no reference to manage.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getTimescale);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimescale", "()J"));
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the Type callback delegate.
		/// </summary>
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getType' and count(parameter)=0]"
		public virtual unsafe global::JCodec.Containers.Mp4.TrackType Type {
			[Register ("getType", "()Lorg/jcodec/containers/mp4/TrackType;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lorg/jcodec/containers/mp4/TrackType;");
				try {

					// The TrackType result is wrapped as a managed TrackType object that owns the
					// returned local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.TrackType> (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::JCodec.Containers.Mp4.TrackType> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lorg/jcodec/containers/mp4/TrackType;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the CanSeek callback delegate.
		/// </summary>
		static Delegate GetCanSeek_JHandler ()
		{
			if (cb_canSeek_J == null)
				cb_canSeek_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_CanSeek_J);
			return cb_canSeek_J;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='canSeek' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("canSeek", "(J)Z", "GetCanSeek_JHandler")]
		public virtual unsafe bool CanSeek (long p0)
		{
			if (id_canSeek_J == IntPtr.Zero)
				id_canSeek_J = JNIEnv.GetMethodID (class_ref, "canSeek", "(J)Z");
			try {
				// Packs the single long argument in the order given by the "(J)Z" signature; the
				// slot count must equal the parameter count.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_canSeek_J, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canSeek", "(J)Z"), __args);
			} finally {
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the GetSampleEntries callback delegate.
		/// </summary>
		static Delegate GetGetSampleEntriesHandler ()
		{
			if (cb_getSampleEntries == null)
				cb_getSampleEntries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSampleEntries);
			return cb_getSampleEntries;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='getSampleEntries' and count(parameter)=0]"
		[Register ("getSampleEntries", "()[Lorg/jcodec/containers/mp4/boxes/SampleEntry;", "GetGetSampleEntriesHandler")]
		public virtual unsafe global::JCodec.Containers.Mp4.Boxes.SampleEntry[] GetSampleEntries ()
		{
			if (id_getSampleEntries == IntPtr.Zero)
				id_getSampleEntries = JNIEnv.GetMethodID (class_ref, "getSampleEntries", "()[Lorg/jcodec/containers/mp4/boxes/SampleEntry;");
			try {

				// GetArray builds a managed array of SampleEntry wrappers from the Java array. The
				// cast is needed because GetArray is typed to return a general Array.
				if (GetType () == ThresholdType)
					return (global::JCodec.Containers.Mp4.Boxes.SampleEntry[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getSampleEntries), JniHandleOwnership.TransferLocalRef, typeof (global::JCodec.Containers.Mp4.Boxes.SampleEntry));
				else
					return (global::JCodec.Containers.Mp4.Boxes.SampleEntry[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSampleEntries", "()[Lorg/jcodec/containers/mp4/boxes/SampleEntry;")), JniHandleOwnership.TransferLocalRef, typeof (global::JCodec.Containers.Mp4.Boxes.SampleEntry));
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the GotoFrame callback delegate.
		/// </summary>
		static Delegate GetGotoFrame_JHandler ()
		{
			if (cb_gotoFrame_J == null)
				cb_gotoFrame_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_GotoFrame_J);
			return cb_gotoFrame_J;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='gotoFrame' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("gotoFrame", "(J)Z", "GetGotoFrame_JHandler")]
		public virtual unsafe bool GotoFrame (long p0)
		{
			if (id_gotoFrame_J == IntPtr.Zero)
				id_gotoFrame_J = JNIEnv.GetMethodID (class_ref, "gotoFrame", "(J)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Returns the Java boolean result of gotoFrame, using nonvirtual dispatch when a
				// managed subclass is involved.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_gotoFrame_J, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "gotoFrame", "(J)Z"), __args);
			} finally {
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Lazily creates and caches the NextChunk callback delegate, which also serves subclass
		/// overrides of this protected method.
		/// </summary>
		static Delegate GetNextChunkHandler ()
		{
			if (cb_nextChunk == null)
				cb_nextChunk = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_NextChunk);
			return cb_nextChunk;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='nextChunk' and count(parameter)=0]"
		[Register ("nextChunk", "()V", "GetNextChunkHandler")]
		protected virtual unsafe void NextChunk ()
		{
			if (id_nextChunk == IntPtr.Zero)
				id_nextChunk = JNIEnv.GetMethodID (class_ref, "nextChunk", "()V");
			try {
				// A void call; any result of nextChunk is seen only through its effect on the Java
				// object, for example in the fields exposed above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_nextChunk);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextChunk", "()V"));
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the callback that routes Java's nextFrame(ByteBuffer) to the
		/// abstract managed NextFrame(ByteBuffer) just below.
		/// </summary>
		static Delegate GetNextFrame_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_nextFrame_Ljava_nio_ByteBuffer_ == null)
				cb_nextFrame_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NextFrame_Ljava_nio_ByteBuffer_);
			return cb_nextFrame_Ljava_nio_ByteBuffer_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='nextFrame' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("nextFrame", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/containers/mp4/MP4Packet;", "GetNextFrame_Ljava_nio_ByteBuffer_Handler")]
		public abstract global::JCodec.Containers.Mp4.MP4Packet NextFrame (global::Java.Nio.ByteBuffer p0);

		/// <summary>
		/// Lazily creates and caches the Pts2Sample callback delegate.
		/// </summary>
		static Delegate GetPts2Sample_JIHandler ()
		{
			if (cb_pts2Sample_JI == null)
				cb_pts2Sample_JI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, int, int>) n_Pts2Sample_JI);
			return cb_pts2Sample_JI;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='pts2Sample' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='int']]"
		[Register ("pts2Sample", "(JI)I", "GetPts2Sample_JIHandler")]
		public virtual unsafe int Pts2Sample (long p0, int p1)
		{
			if (id_pts2Sample_JI == IntPtr.Zero)
				id_pts2Sample_JI = JNIEnv.GetMethodID (class_ref, "pts2Sample", "(JI)I");
			try {
				// Two argument slots, filled in the order of the "(JI)I" signature: first the
				// long, then the int.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_pts2Sample_JI, __args);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pts2Sample", "(JI)I"), __args);
			} finally {
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the ReadPacketData callback delegate.
		/// </summary>
		static Delegate GetReadPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JIHandler ()
		{
			if (cb_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI == null)
				cb_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, long, int, IntPtr>) n_ReadPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI);
			return cb_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='readPacketData' and count(parameter)=4 and parameter[1][@type='org.jcodec.common.SeekableByteChannel'] and parameter[2][@type='java.nio.ByteBuffer'] and parameter[3][@type='long'] and parameter[4][@type='int']]"
		[Register ("readPacketData", "(Lorg/jcodec/common/SeekableByteChannel;Ljava/nio/ByteBuffer;JI)Ljava/nio/ByteBuffer;", "GetReadPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JIHandler")]
		protected virtual unsafe global::Java.Nio.ByteBuffer ReadPacketData (global::JCodec.Common.ISeekableByteChannel p0, global::Java.Nio.ByteBuffer p1, long p2, int p3)
		{
			if (id_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI == IntPtr.Zero)
				id_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI = JNIEnv.GetMethodID (class_ref, "readPacketData", "(Lorg/jcodec/common/SeekableByteChannel;Ljava/nio/ByteBuffer;JI)Ljava/nio/ByteBuffer;");
			try {
				// The four slots must follow the Java parameter order: channel, buffer, long, int.
				// Swapping them would pass the wrong JNI value types to Java.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallObjectMethod  (Handle, id_readPacketData_Lorg_jcodec_common_SeekableByteChannel_Ljava_nio_ByteBuffer_JI, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readPacketData", "(Lorg/jcodec/common/SeekableByteChannel;Ljava/nio/ByteBuffer;JI)Ljava/nio/ByteBuffer;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the double-argument Seek callback delegate.
		/// </summary>
		static Delegate GetSeek_DHandler ()
		{
			if (cb_seek_D == null)
				cb_seek_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_Seek_D);
			return cb_seek_D;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='seek' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("seek", "(D)V", "GetSeek_DHandler")]
		public virtual unsafe void Seek (double p0)
		{
			if (id_seek_D == IntPtr.Zero)
				id_seek_D = JNIEnv.GetMethodID (class_ref, "seek", "(D)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Calls the void seek(double) overload; no result comes back to the caller.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_seek_D, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "seek", "(D)V"), __args);
			} finally {
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the long-argument Seek callback delegate.
		/// </summary>
		static Delegate GetSeek_JHandler ()
		{
			if (cb_seek_J == null)
				cb_seek_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, bool>) n_Seek_J);
			return cb_seek_J;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='seek' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("seek", "(J)Z", "GetSeek_JHandler")]
		public virtual unsafe bool Seek (long p0)
		{
			if (id_seek_J == IntPtr.Zero)
				id_seek_J = JNIEnv.GetMethodID (class_ref, "seek", "(J)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Calls seek(long), which, unlike the double overload, returns a boolean.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_seek_J, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "seek", "(J)Z"), __args);
			} finally {
			}
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='seekPointer' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("seekPointer", "(J)V", "GetSeekPointer_JHandler")]
		protected abstract void SeekPointer (long p0);

		/// <summary>
		/// Lazily creates and caches the ShiftPts callback. The abstract SeekPointer declared just
		/// above is reached through GetSeekPointer_JHandler instead.
		/// </summary>
		static Delegate GetShiftPts_JHandler ()
		{
			if (cb_shiftPts_J == null)
				cb_shiftPts_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, long>) n_ShiftPts_J);
			return cb_shiftPts_J;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='shiftPts' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("shiftPts", "(J)J", "GetShiftPts_JHandler")]
		protected virtual unsafe long ShiftPts (long p0)
		{
			if (id_shiftPts_J == IntPtr.Zero)
				id_shiftPts_J = JNIEnv.GetMethodID (class_ref, "shiftPts", "(J)J");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Returns the long computed by the Java shiftPts, or by the Java base body when a
				// managed subclass is the caller.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod  (Handle, id_shiftPts_J, __args);
				else
					return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shiftPts", "(J)J"), __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the callback for the abstract no-argument NextFrame. A
		/// subclass's NextFrame override is reachable from Java only through this delegate.
		/// </summary>
		static Delegate GetNextFrameHandler ()
		{
			if (cb_nextFrame == null)
				cb_nextFrame = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextFrame);
			return cb_nextFrame;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']/method[@name='nextFrame' and count(parameter)=0]"
		[Register ("nextFrame", "()Lorg/jcodec/common/model/Packet;", "GetNextFrameHandler")]
		public abstract global::JCodec.Common.Model.Packet NextFrame ();
#pragma warning restore 0169
	}
}

/*
 * Exposes a Java MP4 demuxer track to .NET by forwarding each member across JNI to the Java class
 * named in class_ref, and lets Java call back into managed overrides. Outgoing calls look up a
 * method ID once and keep it in a static field. They then make a virtual call when the object is
 * exactly this type, or a non-virtual call on ThresholdClass when it is a managed subclass.
 * Incoming calls enter through the static n_ methods, which the Register attributes reach through
 * their Get...Handler connectors. Frames are read through NextFrame2 or NextFrame(ByteBuffer), and
 * the read position is moved through SeekPointer.
 */
using Android.Runtime;
using Java.Interop;
using System;
using Java.Nio;

using JCodec.Containers.Mp4.Boxes;
using JCodec.Common;
using JCodec.Common.Model;

namespace JCodec.Containers.Mp4.Demuxer {
	public partial class FramesMP4DemuxerTrack : AbstractMP4DemuxerTrack {

		/// <summary>
		/// Meets the base class's Packet-returning signature by returning the MP4Packet from
		/// NextFrame2, so both names reach the same Java nextFrame() call; a subclass that
		/// overrides NextFrame2 changes this result too.
		/// </summary>
		public override global::JCodec.Common.Model.Packet NextFrame ()
		{
			return NextFrame2 ();
		}

		/// <summary>
		/// Holds the Java class reference that JNIEnv.FindClass fills on the first class_ref read,
		/// which later reads reuse; `new` hides the base track's field so this level resolves its
		/// own Java class rather than the parent's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/containers/mp4/demuxer/FramesMP4DemuxerTrack", ref java_class_handle);
			}
		}


		/// <summary>
		/// Works with ThresholdType to choose dispatch: for a managed subclass, members call this
		/// class's Java implementation non-virtually, so a C# override that calls base does not
		/// loop back into itself through Java's virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FramesMP4DemuxerTrack); }
		}


		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the JNI reference or leaves it with the caller.
		/// </summary>
		protected FramesMP4DemuxerTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Lorg_jcodec_common_SeekableByteChannel_;
		[global::Android.Runtime.RegisterAttribute (".ctor", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;Lorg/jcodec/common/SeekableByteChannel;)V", "")]
		[global::System.CLSCompliantAttribute (false)]
		public unsafe FramesMP4DemuxerTrack (global::JCodec.Containers.Mp4.Boxes.MovieBox p0, global::JCodec.Containers.Mp4.Boxes.TrakBox p1, global::JCodec.Common.ISeekableByteChannel p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, for example when the
			// runtime builds a managed peer for a Java-created instance, so a second Java object
			// is not made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The three arguments live in a stack buffer that is valid only during this
				// constructor, which is enough because both create calls finish before it returns.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// A managed subclass has its own Java wrapper class, so the instance is created
				// from GetType() with the same constructor signature, letting Java construct the
				// subclass and send its overridden calls back to .NET.
				if (GetType () != typeof (FramesMP4DemuxerTrack)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;Lorg/jcodec/common/SeekableByteChannel;)V", __args),
							JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;Lorg/jcodec/common/SeekableByteChannel;)V", __args);
					return;
				}

				// The constructor ID is looked up on first use and kept for every later instance
				// of this exact type.
				if (id_ctor_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Lorg_jcodec_common_SeekableByteChannel_ == IntPtr.Zero)
					id_ctor_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Lorg_jcodec_common_SeekableByteChannel_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/MovieBox;Lorg/jcodec/containers/mp4/boxes/TrakBox;Lorg/jcodec/common/SeekableByteChannel;)V");
				// TransferLocalRef lets the wrapper take over the local reference returned by
				// StartCreateInstance; FinishCreateInstance then runs the Java constructor with
				// the movie box, track box and channel.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Lorg_jcodec_common_SeekableByteChannel_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_MovieBox_Lorg_jcodec_containers_mp4_boxes_TrakBox_Lorg_jcodec_common_SeekableByteChannel_, __args);
			} finally {
			}
		}

		static Delegate cb_getFrameCount;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this when it registers the Java getFrameCount native for a managed
		/// subclass; the delegate is cached, so it is wrapped only once.
		/// </summary>
		static Delegate GetGetFrameCountHandler ()
		{
			if (cb_getFrameCount == null)
				cb_getFrameCount = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetFrameCount));
			return cb_getFrameCount;
		}

		static long n_GetFrameCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI caller still owns native__this; reading
			// FrameCount lets a managed override supply the value Java receives.
			var __this = global::Java.Lang.Object.GetObject<JCodec.Containers.Mp4.Demuxer.FramesMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FrameCount;
		}
#pragma warning restore 0169

		static IntPtr id_getFrameCount;
		public override long FrameCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='FramesMP4DemuxerTrack']/method[@name='getFrameCount' and count(parameter)=0]"
			[Register ("getFrameCount", "()J", "GetGetFrameCountHandler")]
			get {
				if (id_getFrameCount == IntPtr.Zero)
					id_getFrameCount = JNIEnv.GetMethodID (class_ref, "getFrameCount", "()J");
				try {

					// The subclass branch looks up the method ID on ThresholdClass on every read
					// instead of using id_getFrameCount.
					if (GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getFrameCount);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFrameCount", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_nextFrame;
#pragma warning disable 0169
		static Delegate GetNextFrame2Handler ()
		{
			if (cb_nextFrame == null)
				cb_nextFrame = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_NextFrame2));
			return cb_nextFrame;
		}

		static IntPtr n_NextFrame2 (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<JCodec.Containers.Mp4.Demuxer.FramesMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the packet that the managed
			// method returned.
			return JNIEnv.ToLocalJniHandle (__this.NextFrame2 ());
		}
#pragma warning restore 0169

		static IntPtr id_nextFrame;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='FramesMP4DemuxerTrack']/method[@name='nextFrame' and count(parameter)=0]"
		[Register ("nextFrame", "()Lorg/jcodec/containers/mp4/MP4Packet;", "GetNextFrame2Handler")]
		public virtual unsafe global::JCodec.Containers.Mp4.MP4Packet NextFrame2 ()
		{
			if (id_nextFrame == IntPtr.Zero)
				id_nextFrame = JNIEnv.GetMethodID (class_ref, "nextFrame", "()Lorg/jcodec/containers/mp4/MP4Packet;");
			try {

				// The local reference from Java is wrapped with TransferLocalRef, so the MP4Packet
				// wrapper becomes its owner.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<JCodec.Containers.Mp4.MP4Packet> (JNIEnv.CallObjectMethod  (Handle, id_nextFrame), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<JCodec.Containers.Mp4.MP4Packet> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextFrame", "()Lorg/jcodec/containers/mp4/MP4Packet;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_nextFrame_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		static Delegate GetNextFrame_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_nextFrame_Ljava_nio_ByteBuffer_ == null)
				cb_nextFrame_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_NextFrame_Ljava_nio_ByteBuffer_));
			return cb_nextFrame_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_NextFrame_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<JCodec.Containers.Mp4.Demuxer.FramesMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The buffer is wrapped with DoNotTransfer because Java keeps ownership of the
			// reference it passed in.
			var p0 = global::Java.Lang.Object.GetObject<Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.NextFrame (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_nextFrame_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='FramesMP4DemuxerTrack']/method[@name='nextFrame' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("nextFrame", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/containers/mp4/MP4Packet;", "GetNextFrame_Ljava_nio_ByteBuffer_Handler")]
		public override unsafe global::JCodec.Containers.Mp4.MP4Packet NextFrame (Java.Nio.ByteBuffer p0)
		{
			if (id_nextFrame_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_nextFrame_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "nextFrame", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/containers/mp4/MP4Packet;");
			try {
				// A one-element stack buffer carries the ByteBuffer to the Java
				// nextFrame(ByteBuffer) overload, which is selected by the signature in the cached
				// method ID.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JCodec.Containers.Mp4.MP4Packet __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<JCodec.Containers.Mp4.MP4Packet> (JNIEnv.CallObjectMethod  (Handle, id_nextFrame_Ljava_nio_ByteBuffer_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<JCodec.Containers.Mp4.MP4Packet> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextFrame", "(Ljava/nio/ByteBuffer;)Lorg/jcodec/containers/mp4/MP4Packet;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_seekPointer_J;
#pragma warning disable 0169
		static Delegate GetSeekPointer_JHandler ()
		{
			if (cb_seekPointer_J == null)
				cb_seekPointer_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SeekPointer_J);
			return cb_seekPointer_J;
		}

		/// <summary>
		/// Java calls this when seekPointer(long) is dispatched to a managed subclass; the long
		/// value is passed on unchanged.
		/// </summary>
		static void n_SeekPointer_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<JCodec.Containers.Mp4.Demuxer.FramesMP4DemuxerTrack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SeekPointer (p0);
		}
#pragma warning restore 0169

		static IntPtr id_seekPointer_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='FramesMP4DemuxerTrack']/method[@name='seekPointer' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("seekPointer", "(J)V", "GetSeekPointer_JHandler")]
		protected override unsafe void SeekPointer (long p0)
		{
			if (id_seekPointer_J == IntPtr.Zero)
				id_seekPointer_J = JNIEnv.GetMethodID (class_ref, "seekPointer", "(J)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Uses the same exact-type test as the other members; the subclass path resolves
				// seekPointer on ThresholdClass and calls it non-virtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_seekPointer_J, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "seekPointer", "(J)V"), __args);
			} finally {
			}
		}

	}
}

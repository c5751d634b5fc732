/*
 * Gives .NET code a peer for a Java box class in an MP4 container layer. Every constructor,
 * property and method forwards across JNI to the Java object found through class_ref, and no box
 * data is kept on the managed side. The class handle and each method ID are looked up once and
 * kept in static fields that all instances share. NalLengthSize, PpsList, SpsList, Parse and
 * DoWrite all choose between virtual and nonvirtual Java calls by comparing GetType() with
 * ThresholdType. The static n_ methods run the other way, letting a call that starts in Java land
 * on a managed override.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace JCodec.Codecs.H264.Mp4
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']"
	public partial class AvcCBox : global::JCodec.Containers.Mp4.Boxes.Box {

		/// <summary>
		/// Cached JNI class reference. FindClass fills it through the ref argument on first use and
		/// returns it after that, so every member shares one lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jcodec/codecs/h264/mp4/AvcCBox", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the exact Java and .NET types of this wrapper.
		/// Members compare GetType() against ThresholdType to tell a plain AvcCBox from a managed
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AvcCBox); }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether the wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AvcCBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java constructor that takes a Box. It is filled on the first use of the
		/// non-subclass path below.
		/// </summary>
		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_;
		[Register (".ctor", "(Lorg/jcodec/containers/mp4/boxes/Box;)V", "")]
		public unsafe AvcCBox (global::JCodec.Containers.Mp4.Boxes.Box p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists and this peer is only being
			// bound to it. Creating another object here would leave two Java objects for one
			// wrapper.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass the instance is created from the type and the signature, so
			// the Java class that matches the subclass is built instead of plain AvcCBox. The
			// cached constructor ID is not used on this path.
			if (GetType () != typeof (AvcCBox)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/Box;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/Box;)V", __args);
				return;
			}

			if (id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_ == IntPtr.Zero)
				id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/Box;)V");
			// StartCreateInstance allocates the object and SetHandle takes over its local
			// reference. FinishCreateInstance then runs the constructor, so the peer already holds
			// the handle while the constructor body runs.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Box_, __args);
		}

		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public AvcCBox ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The empty argument array matches the ()V signature of the no-argument constructor.
			if (GetType () != typeof (AvcCBox)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		static IntPtr id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_;
		[Register (".ctor", "(Lorg/jcodec/containers/mp4/boxes/Header;)V", "")]
		public unsafe AvcCBox (global::JCodec.Containers.Mp4.Boxes.Header p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// This follows the same sequence as the Box constructor, with a Header argument and
			// its own cached constructor ID.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () != typeof (AvcCBox)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/jcodec/containers/mp4/boxes/Header;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/jcodec/containers/mp4/boxes/Header;)V", __args);
				return;
			}

			if (id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ == IntPtr.Zero)
				id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jcodec/containers/mp4/boxes/Header;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jcodec_containers_mp4_boxes_Header_, __args);
		}

		static IntPtr id_ctor_IIILjava_util_List_Ljava_util_List_;
		[Register (".ctor", "(IIILjava/util/List;Ljava/util/List;)V", "")]
		public unsafe AvcCBox (int p0, int p1, int p2, global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> p3, global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> p4)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both managed lists are converted to Java list local references. The Java constructor
			// receives these handles rather than the .NET lists.
			IntPtr native_p3 = global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (p3);
			IntPtr native_p4 = global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (p4);
			// The finally block deletes both local references on every exit path. That includes
			// the early return in the subclass branch and any exception thrown by the Java
			// constructor.
			try {
				JValue* __args = stackalloc JValue [5];
				// Argument order follows the (IIILjava/util/List;Ljava/util/List;)V signature: p0,
				// p1 and p2 as ints, then p3 and p4 as list handles.
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				if (GetType () != typeof (AvcCBox)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(IIILjava/util/List;Ljava/util/List;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(IIILjava/util/List;Ljava/util/List;)V", __args);
					return;
				}

				if (id_ctor_IIILjava_util_List_Ljava_util_List_ == IntPtr.Zero)
					id_ctor_IIILjava_util_List_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "<init>", "(IIILjava/util/List;Ljava/util/List;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_IIILjava_util_List_Ljava_util_List_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_IIILjava_util_List_Ljava_util_List_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		/// <summary>
		/// n_GetNalLengthSize is how a Java call reaches NalLengthSize. It looks up the managed
		/// peer for native__this without taking ownership, so the Java reference is left untouched
		/// and any managed override runs.
		/// </summary>
		static Delegate cb_getNalLengthSize;
		static int n_GetNalLengthSize (IntPtr jnienv, IntPtr native__this)
		{
			AvcCBox __this = global::Java.Lang.Object.GetObject<AvcCBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NalLengthSize;
		}

		static IntPtr id_getNalLengthSize;
		public virtual int NalLengthSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']/method[@name='getNalLengthSize' and count(parameter)=0]"
			[Register ("getNalLengthSize", "()I", "GetGetNalLengthSizeHandler")]
			get {
				if (id_getNalLengthSize == IntPtr.Zero)
					id_getNalLengthSize = JNIEnv.GetMethodID (class_ref, "getNalLengthSize", "()I");

				// An exact AvcCBox makes a virtual call. A subclass makes a nonvirtual call
				// against ThresholdClass and looks up the method ID each time. A subclass override
				// that calls base.NalLengthSize therefore reaches the Java implementation instead
				// of being dispatched back to itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getNalLengthSize);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNalLengthSize", "()I"));
			}
		}

		static Delegate cb_getPpsList;
		static IntPtr n_GetPpsList (IntPtr jnienv, IntPtr native__this)
		{
			AvcCBox __this = global::Java.Lang.Object.GetObject<AvcCBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list is converted to a Java list local reference, which is handed back
			// to the JNI caller.
			return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (__this.PpsList);
		}

		static IntPtr id_getPpsList;
		public virtual global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> PpsList {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']/method[@name='getPpsList' and count(parameter)=0]"
			[Register ("getPpsList", "()Ljava/util/List;", "GetGetPpsListHandler")]
			get {
				if (id_getPpsList == IntPtr.Zero)
					id_getPpsList = JNIEnv.GetMethodID (class_ref, "getPpsList", "()Ljava/util/List;");

				// Each read calls getPpsList again and wraps the returned Java list, taking over
				// its local reference. Nothing is cached on the managed side.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getPpsList), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPpsList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSpsList;
		static IntPtr n_GetSpsList (IntPtr jnienv, IntPtr native__this)
		{
			AvcCBox __this = global::Java.Lang.Object.GetObject<AvcCBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.ToLocalJniHandle (__this.SpsList);
		}

		static IntPtr id_getSpsList;
		public virtual global::System.Collections.Generic.IList<global::Java.Nio.ByteBuffer> SpsList {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']/method[@name='getSpsList' and count(parameter)=0]"
			[Register ("getSpsList", "()Ljava/util/List;", "GetGetSpsListHandler")]
			get {
				if (id_getSpsList == IntPtr.Zero)
					id_getSpsList = JNIEnv.GetMethodID (class_ref, "getSpsList", "()Ljava/util/List;");

				// Uses the same dispatch and wrapping as PpsList, but calls getSpsList.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSpsList), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Java.Nio.ByteBuffer>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSpsList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_doWrite_Ljava_nio_ByteBuffer_;
		static void n_DoWrite_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AvcCBox __this = global::Java.Lang.Object.GetObject<AvcCBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ByteBuffer argument is looked up as a wrapper without taking ownership, so the
			// Java caller keeps its reference.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DoWrite (p0);
		}

		static IntPtr id_doWrite_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']/method[@name='doWrite' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("doWrite", "(Ljava/nio/ByteBuffer;)V", "GetDoWrite_Ljava_nio_ByteBuffer_Handler")]
		protected override unsafe void DoWrite (global::Java.Nio.ByteBuffer p0)
		{
			if (id_doWrite_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_doWrite_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "doWrite", "(Ljava/nio/ByteBuffer;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// Uses the same virtual or nonvirtual choice as NalLengthSize. p0 is passed as its JNI
			// reference, so anything written goes into the Java buffer object itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_doWrite_Ljava_nio_ByteBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doWrite", "(Ljava/nio/ByteBuffer;)V"), __args);
		}

		static IntPtr id_fourcc;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']/method[@name='fourcc' and count(parameter)=0]"
		[Register ("fourcc", "()Ljava/lang/String;", "")]
		public static string InvokeFourcc ()
		{
			// A static method needs no instance and no dispatch choice. It is looked up with
			// GetStaticMethodID and called on the class itself.
			if (id_fourcc == IntPtr.Zero)
				id_fourcc = JNIEnv.GetStaticMethodID (class_ref, "fourcc", "()Ljava/lang/String;");
			// GetString turns the returned Java string into a .NET string and takes over the local
			// reference, so none is left behind.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_fourcc), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_parse_Ljava_nio_ByteBuffer_;
		static void n_Parse_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			AvcCBox __this = global::Java.Lang.Object.GetObject<AvcCBox> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0);
		}

		static IntPtr id_parse_Ljava_nio_ByteBuffer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("parse", "(Ljava/nio/ByteBuffer;)V", "GetParse_Ljava_nio_ByteBuffer_Handler")]
		public override unsafe void Parse (global::Java.Nio.ByteBuffer p0)
		{
			if (id_parse_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_parse_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/nio/ByteBuffer;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);

			// The Java parse receives the same buffer object that p0 wraps, so any change it makes
			// to that buffer is visible through p0.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_parse_Ljava_nio_ByteBuffer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/nio/ByteBuffer;)V"), __args);
		}
	}
}

/*
 * Exposes the fields and one static method of the Java class named in class_ref to .NET through
 * JNI, so every read or write goes straight to the Java object's state and no managed copy is
 * kept. Each property follows the same path: on first use it looks up the JNI field ID and caches
 * it, then it gets or sets the value on the Java object behind Handle, or on the class itself for
 * the static track_* fields. All lookups depend on class_ref, which resolves and caches the Java
 * class handle. String and array values pass through short-lived JNI local references that are
 * released after each call.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Android.Runtime;

namespace JCodec.Containers.Mkv.Elements {
    public partial class Track : global::Java.Lang.Object {
        /// <summary>
        /// Cached JNI field ID shared by the getter and setter below; IntPtr.Zero means it has not
        /// been looked up yet. Field IDs belong to the class, not to an instance, so one static
        /// value serves every Track.
        /// </summary>
        static IntPtr audioBitDepth_jfieldId;

        /// <summary>
        /// Binds this property to the Java field of the given name, so the runtime can match the
        /// two.
        /// </summary>
        [global::Android.Runtime.Register ("audioBitDepth")]
        public sbyte AudioBitDepth {
            get {
                // Lazy lookup on first access. The descriptor "B" is a Java byte, which is signed
                // 8-bit, hence sbyte: a stored Java value of -1 reads back as -1, not 255.
                if (audioBitDepth_jfieldId == IntPtr.Zero)
                    audioBitDepth_jfieldId = JNIEnv.GetFieldID (class_ref, "audioBitDepth", "B");
                // Reads the live Java field on every call, so a change made on the Java side shows
                // up at once.
                return JNIEnv.GetByteField (Handle, audioBitDepth_jfieldId);
            }
            set {
                if (audioBitDepth_jfieldId == IntPtr.Zero)
                    audioBitDepth_jfieldId = JNIEnv.GetFieldID (class_ref, "audioBitDepth", "B");
                // Writes straight into the Java field; the value is not checked or range-limited
                // here.
                JNIEnv.SetField (Handle, audioBitDepth_jfieldId, value);
            }
        }

        /// <summary>
        /// Field ID for a Java short (descriptor "S"), a signed 16-bit value that maps to C# short.
        /// </summary>
        static IntPtr audioChannels_jfieldId;

        [global::Android.Runtime.Register ("audioChannels")]
        public short AudioChannels {
            get {
                if (audioChannels_jfieldId == IntPtr.Zero)
                    audioChannels_jfieldId = JNIEnv.GetFieldID (class_ref, "audioChannels", "S");
                return JNIEnv.GetShortField (Handle, audioChannels_jfieldId);
            }
            set {
                if (audioChannels_jfieldId == IntPtr.Zero)
                    audioChannels_jfieldId = JNIEnv.GetFieldID (class_ref, "audioChannels", "S");
                JNIEnv.SetField (Handle, audioChannels_jfieldId, value);
            }
        }

        /// <summary>
        /// Field ID for a Java float (descriptor "F"), which maps to C# float with no conversion.
        /// </summary>
        static IntPtr audioOutputSamplingFrequency_jfieldId;

        [global::Android.Runtime.Register ("audioOutputSamplingFrequency")]
        public float AudioOutputSamplingFrequency {
            get {
                if (audioOutputSamplingFrequency_jfieldId == IntPtr.Zero)
                    audioOutputSamplingFrequency_jfieldId = JNIEnv.GetFieldID (class_ref, "audioOutputSamplingFrequency", "F");
                return JNIEnv.GetFloatField (Handle, audioOutputSamplingFrequency_jfieldId);
            }
            set {
                if (audioOutputSamplingFrequency_jfieldId == IntPtr.Zero)
                    audioOutputSamplingFrequency_jfieldId = JNIEnv.GetFieldID (class_ref, "audioOutputSamplingFrequency", "F");
                JNIEnv.SetField (Handle, audioOutputSamplingFrequency_jfieldId, value);
            }
        }

        static IntPtr audioSamplingFrequency_jfieldId;

        [global::Android.Runtime.Register ("audioSamplingFrequency")]
        public float AudioSamplingFrequency {
            get {
                if (audioSamplingFrequency_jfieldId == IntPtr.Zero)
                    audioSamplingFrequency_jfieldId = JNIEnv.GetFieldID (class_ref, "audioSamplingFrequency", "F");
                return JNIEnv.GetFloatField (Handle, audioSamplingFrequency_jfieldId);
            }
            set {
                if (audioSamplingFrequency_jfieldId == IntPtr.Zero)
                    audioSamplingFrequency_jfieldId = JNIEnv.GetFieldID (class_ref, "audioSamplingFrequency", "F");
                JNIEnv.SetField (Handle, audioSamplingFrequency_jfieldId, value);
            }
        }

        /// <summary>
        /// Field ID for a field holding a java.lang.String reference.
        /// </summary>
        static IntPtr codecID_jfieldId;

        [global::Android.Runtime.Register ("codecID")]
        public string CodecID {
            get {
                if (codecID_jfieldId == IntPtr.Zero)
                    codecID_jfieldId = JNIEnv.GetFieldID (class_ref, "codecID", "Ljava/lang/String;");
                // GetObjectField returns a new local reference to the Java string, or IntPtr.Zero
                // when the field is null.
                IntPtr __ret = JNIEnv.GetObjectField (Handle, codecID_jfieldId);
                // Converts to a .NET string; TransferLocalRef lets GetString release the local
                // reference, so repeated reads don't fill the thread's local reference table.
                return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (codecID_jfieldId == IntPtr.Zero)
                    codecID_jfieldId = JNIEnv.GetFieldID (class_ref, "codecID", "Ljava/lang/String;");
                // Creates a fresh Java string from the managed value as a local reference.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    // Once stored, the Java field holds its own reference to the string object, so
                    // the local one is no longer needed.
                    JNIEnv.SetField (Handle, codecID_jfieldId, native_value);
                } finally {
                    // Runs even when SetField throws, so the local reference is always released.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for a Java byte[] field (descriptor "[B").
        /// </summary>
        static IntPtr codecPrivate_jfieldId;

        [global::Android.Runtime.Register ("codecPrivate")]
        public unsafe IList<byte>/* byte[] */ CodecPrivate {
            get {
                if (codecPrivate_jfieldId == IntPtr.Zero)
                    codecPrivate_jfieldId = JNIEnv.GetFieldID (class_ref, "codecPrivate", "[B");
                // Wraps the returned array handle as an IList<byte>; TransferLocalRef hands the
                // local reference over to the wrapper.
                return JavaArray<byte>.FromJniHandle (JNIEnv.GetObjectField (Handle, codecPrivate_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (codecPrivate_jfieldId == IntPtr.Zero)
                    codecPrivate_jfieldId = JNIEnv.GetFieldID (class_ref, "codecPrivate", "[B");
                // Builds a Java byte array from the list and returns it as a local reference,
                // which the Java field will then point to.
                IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, codecPrivate_jfieldId, native_value);
                } finally {
                    // Releases the local array reference whether or not the store succeeded.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for a Java long (descriptor "J"), a signed 64-bit value matching C# long.
        /// </summary>
        static IntPtr defaultDuration_jfieldId;

        [global::Android.Runtime.Register ("defaultDuration")]
        public long DefaultDuration {
            get {
                if (defaultDuration_jfieldId == IntPtr.Zero)
                    defaultDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "defaultDuration", "J");
                return JNIEnv.GetLongField (Handle, defaultDuration_jfieldId);
            }
            set {
                if (defaultDuration_jfieldId == IntPtr.Zero)
                    defaultDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "defaultDuration", "J");
                JNIEnv.SetField (Handle, defaultDuration_jfieldId, value);
            }
        }

        static IntPtr language_jfieldId;

        [global::Android.Runtime.Register ("language")]
        public string Language {
            get {
                if (language_jfieldId == IntPtr.Zero)
                    language_jfieldId = JNIEnv.GetFieldID (class_ref, "language", "Ljava/lang/String;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, language_jfieldId);
                return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (language_jfieldId == IntPtr.Zero)
                    language_jfieldId = JNIEnv.GetFieldID (class_ref, "language", "Ljava/lang/String;");
                // Same string path as CodecID: new local Java string, store it, then release the
                // local reference in finally.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, language_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        static IntPtr name_jfieldId;

        [global::Android.Runtime.Register ("name")]
        public string Name {
            get {
                if (name_jfieldId == IntPtr.Zero)
                    name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, name_jfieldId);
                return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (name_jfieldId == IntPtr.Zero)
                    name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, name_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for another Java short field, read and written with the same pattern as
        /// AudioChannels.
        /// </summary>
        static IntPtr trackNo_jfieldId;

        [global::Android.Runtime.Register ("trackNo")]
        public short TrackNo {
            get {
                if (trackNo_jfieldId == IntPtr.Zero)
                    trackNo_jfieldId = JNIEnv.GetFieldID (class_ref, "trackNo", "S");
                return JNIEnv.GetShortField (Handle, trackNo_jfieldId);
            }
            set {
                if (trackNo_jfieldId == IntPtr.Zero)
                    trackNo_jfieldId = JNIEnv.GetFieldID (class_ref, "trackNo", "S");
                JNIEnv.SetField (Handle, trackNo_jfieldId, value);
            }
        }

        /// <summary>
        /// Field ID for a Java byte field; like AudioBitDepth it surfaces as a signed sbyte.
        /// </summary>
        static IntPtr trackType_jfieldId;

        [global::Android.Runtime.Register ("trackType")]
        public sbyte TrackType {
            get {
                if (trackType_jfieldId == IntPtr.Zero)
                    trackType_jfieldId = JNIEnv.GetFieldID (class_ref, "trackType", "B");
                return JNIEnv.GetByteField (Handle, trackType_jfieldId);
            }
            set {
                if (trackType_jfieldId == IntPtr.Zero)
                    trackType_jfieldId = JNIEnv.GetFieldID (class_ref, "trackType", "B");
                JNIEnv.SetField (Handle, trackType_jfieldId, value);
            }
        }

        /// <summary>
        /// Field ID for a Java long field, handled like DefaultDuration.
        /// </summary>
        static IntPtr trackUID_jfieldId;

        [global::Android.Runtime.Register ("trackUID")]
        public long TrackUID {
            get {
                if (trackUID_jfieldId == IntPtr.Zero)
                    trackUID_jfieldId = JNIEnv.GetFieldID (class_ref, "trackUID", "J");
                return JNIEnv.GetLongField (Handle, trackUID_jfieldId);
            }
            set {
                if (trackUID_jfieldId == IntPtr.Zero)
                    trackUID_jfieldId = JNIEnv.GetFieldID (class_ref, "trackUID", "J");
                JNIEnv.SetField (Handle, trackUID_jfieldId, value);
            }
        }

        /// <summary>
        /// Cached ID of a static Java field; static IDs come from GetStaticFieldID and cannot be
        /// used with the instance calls above.
        /// </summary>
        static IntPtr track_audio_jfieldId;

        /// <summary>
        /// A static property: reading it needs no Track instance because the value lives on the
        /// Java class.
        /// </summary>
        [global::Android.Runtime.Register ("track_audio")]
        public static sbyte TrackAudio {
            get {
                if (track_audio_jfieldId == IntPtr.Zero)
                    track_audio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_audio", "B");
                // Reads against class_ref rather than Handle, since static fields belong to the
                // class.
                return JNIEnv.GetStaticByteField (class_ref, track_audio_jfieldId);
            }
            set {
                if (track_audio_jfieldId == IntPtr.Zero)
                    track_audio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_audio", "B");
                // Changes the class-level value, so every Java and .NET user of this class sees
                // the new value, not just one Track.
                JNIEnv.SetStaticField (class_ref, track_audio_jfieldId, value);
            }
        }

        /// <summary>
        /// Static byte field handled exactly like TrackAudio: static ID lookup, then get or set on
        /// class_ref.
        /// </summary>
        static IntPtr track_complex_jfieldId;

        [global::Android.Runtime.Register ("track_complex")]
        public static sbyte TrackComplex {
            get {
                if (track_complex_jfieldId == IntPtr.Zero)
                    track_complex_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_complex", "B");
                return JNIEnv.GetStaticByteField (class_ref, track_complex_jfieldId);
            }
            set {
                if (track_complex_jfieldId == IntPtr.Zero)
                    track_complex_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_complex", "B");
                JNIEnv.SetStaticField (class_ref, track_complex_jfieldId, value);
            }
        }

        /// <summary>
        /// Another static byte field using the same class-level get and set path.
        /// </summary>
        static IntPtr track_control_jfieldId;

        [global::Android.Runtime.Register ("track_control")]
        public static sbyte TrackControl {
            get {
                if (track_control_jfieldId == IntPtr.Zero)
                    track_control_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_control", "B");
                return JNIEnv.GetStaticByteField (class_ref, track_control_jfieldId);
            }
            set {
                if (track_control_jfieldId == IntPtr.Zero)
                    track_control_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_control", "B");
                JNIEnv.SetStaticField (class_ref, track_control_jfieldId, value);
            }
        }

        /// <summary>
        /// Static byte field; any assignment is visible process-wide through the class.
        /// </summary>
        static IntPtr track_logo_jfieldId;

        [global::Android.Runtime.Register ("track_logo")]
        public static sbyte TrackLogo {
            get {
                if (track_logo_jfieldId == IntPtr.Zero)
                    track_logo_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_logo", "B");
                return JNIEnv.GetStaticByteField (class_ref, track_logo_jfieldId);
            }
            set {
                if (track_logo_jfieldId == IntPtr.Zero)
                    track_logo_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_logo", "B");
                JNIEnv.SetStaticField (class_ref, track_logo_jfieldId, value);
            }
        }

        /// <summary>
        /// Static byte field, resolved with GetStaticFieldID on first use like the others.
        /// </summary>
        static IntPtr track_subtitle_jfieldId;

        [global::Android.Runtime.Register ("track_subtitle")]
        public static sbyte TrackSubtitle {
            get {
                if (track_subtitle_jfieldId == IntPtr.Zero)
                    track_subtitle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_subtitle", "B");
                return JNIEnv.GetStaticByteField (class_ref, track_subtitle_jfieldId);
            }
            set {
                if (track_subtitle_jfieldId == IntPtr.Zero)
                    track_subtitle_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_subtitle", "B");
                JNIEnv.SetStaticField (class_ref, track_subtitle_jfieldId, value);
            }
        }

        /// <summary>
        /// Last of the static byte fields; same pattern, same class-wide effect on set.
        /// </summary>
        static IntPtr track_video_jfieldId;

        [global::Android.Runtime.Register ("track_video")]
        public static sbyte TrackVideo {
            get {
                if (track_video_jfieldId == IntPtr.Zero)
                    track_video_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_video", "B");
                return JNIEnv.GetStaticByteField (class_ref, track_video_jfieldId);
            }
            set {
                if (track_video_jfieldId == IntPtr.Zero)
                    track_video_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "track_video", "B");
                JNIEnv.SetStaticField (class_ref, track_video_jfieldId, value);
            }
        }

        /// <summary>
        /// Instance short field for a video dimension; descriptor "S", so values above 32767 cannot
        /// be represented.
        /// </summary>
        static IntPtr videoDisplayHeight_jfieldId;

        [global::Android.Runtime.Register ("videoDisplayHeight")]
        public short VideoDisplayHeight {
            get {
                if (videoDisplayHeight_jfieldId == IntPtr.Zero)
                    videoDisplayHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "videoDisplayHeight", "S");
                return JNIEnv.GetShortField (Handle, videoDisplayHeight_jfieldId);
            }
            set {
                if (videoDisplayHeight_jfieldId == IntPtr.Zero)
                    videoDisplayHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "videoDisplayHeight", "S");
                JNIEnv.SetField (Handle, videoDisplayHeight_jfieldId, value);
            }
        }

        static IntPtr videoDisplayWidth_jfieldId;

        [global::Android.Runtime.Register ("videoDisplayWidth")]
        public short VideoDisplayWidth {
            get {
                if (videoDisplayWidth_jfieldId == IntPtr.Zero)
                    videoDisplayWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "videoDisplayWidth", "S");
                return JNIEnv.GetShortField (Handle, videoDisplayWidth_jfieldId);
            }
            set {
                if (videoDisplayWidth_jfieldId == IntPtr.Zero)
                    videoDisplayWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "videoDisplayWidth", "S");
                JNIEnv.SetField (Handle, videoDisplayWidth_jfieldId, value);
            }
        }

        /// <summary>
        /// Instance short field, looked up and accessed the same way as VideoDisplayHeight.
        /// </summary>
        static IntPtr videoPixelHeight_jfieldId;

        [global::Android.Runtime.Register ("videoPixelHeight")]
        public short VideoPixelHeight {
            get {
                if (videoPixelHeight_jfieldId == IntPtr.Zero)
                    videoPixelHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPixelHeight", "S");
                return JNIEnv.GetShortField (Handle, videoPixelHeight_jfieldId);
            }
            set {
                if (videoPixelHeight_jfieldId == IntPtr.Zero)
                    videoPixelHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPixelHeight", "S");
                JNIEnv.SetField (Handle, videoPixelHeight_jfieldId, value);
            }
        }

        static IntPtr videoPixelWidth_jfieldId;

        [global::Android.Runtime.Register ("videoPixelWidth")]
        public short VideoPixelWidth {
            get {
                if (videoPixelWidth_jfieldId == IntPtr.Zero)
                    videoPixelWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPixelWidth", "S");
                return JNIEnv.GetShortField (Handle, videoPixelWidth_jfieldId);
            }
            set {
                if (videoPixelWidth_jfieldId == IntPtr.Zero)
                    videoPixelWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "videoPixelWidth", "S");
                JNIEnv.SetField (Handle, videoPixelWidth_jfieldId, value);
            }
        }

        /// <summary>
        /// Holds the cached Java class reference that FindClass fills in on first use.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every field, method and constructor lookup in this class goes through this property, so
        /// it must resolve before any of them can work.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                // Passing the handle by ref lets FindClass look the class up once and return the
                // cached handle afterwards.
                return JNIEnv.FindClass ("org/jcodec/containers/mkv/elements/Track", ref java_class_handle);
            }
        }

        /// <summary>
        /// Tells the Java.Lang.Object base which Java class this binding stands for.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed type paired with that Java class, reported to the base class alongside
        /// ThresholdClass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (Track); }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists; transfer says whether
        /// this wrapper takes over the given reference.
        /// </summary>
        protected Track (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached method ID of the Java no-argument constructor, looked up only on the plain Track
        /// path below.
        /// </summary>
        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Track']/constructor[@name='Track' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe Track () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when the Java side created this object and the runtime is
            // binding a managed peer to it; returning here keeps a second Java object from being
            // made.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass must create its own Java class instance, so it is created by
                // managed type and signature instead of by Track's constructor ID.
                if (GetType () != typeof (Track)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                    // FinishCreateInstance runs the Java constructor only after SetHandle has
                    // bound the new object, so the managed peer already exists if that constructor
                    // calls back into it.
                    JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                // Plain Track instances use the cached constructor ID, looked up once.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
                // Same Start, SetHandle, Finish order as the subclass path, for the same reason.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// Cached method ID for the static Java method that turns a byte into a String.
        /// </summary>
        static IntPtr id_trackTypeToString_B;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.jcodec.containers.mkv.elements']/class[@name='Track']/method[@name='trackTypeToString' and count(parameter)=1 and parameter[1][@type='byte']]"
        [Register ("trackTypeToString", "(B)Ljava/lang/String;", "")]
        public static unsafe string TrackTypeToString (sbyte p0)
        {
            if (id_trackTypeToString_B == IntPtr.Zero)
                id_trackTypeToString_B = JNIEnv.GetStaticMethodID (class_ref, "trackTypeToString", "(B)Ljava/lang/String;");
            try {
                // One JValue on the stack holds the single byte argument; no heap allocation is
                // made per call.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Calls the static method on the class, converts the returned Java string and
                // releases its local reference through TransferLocalRef.
                return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_trackTypeToString_B, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

    }
}

using System;
using Java.Interop;

namespace JCodec.Scale {

	[global::Android.Runtime.Register ("org/jcodec/scale/AWTUtil", DoNotGenerateAcw=true)]
	public sealed partial class AWTUtil : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/ColorUtil", DoNotGenerateAcw=true)]
	public sealed partial class ColorUtil : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/RgbToYuv420", DoNotGenerateAcw=true)]
	public sealed partial class RgbToYuv420 : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/RgbToYuv422", DoNotGenerateAcw=true)]
	public sealed partial class RgbToYuv422 : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/Yuv420pToRgb", DoNotGenerateAcw=true)]
	public sealed partial class Yuv420pToRgb : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/Yuv420pToYuv422p", DoNotGenerateAcw=true)]
	public sealed partial class Yuv420pToYuv422p : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/Yuv422pToRgb", DoNotGenerateAcw=true)]
	public sealed partial class Yuv422pToRgb : global::Java.Lang.Object {
	}

	[global::Android.Runtime.Register ("org/jcodec/scale/Yuv422pToYuv420p", DoNotGenerateAcw=true)]
	public sealed partial class Yuv422pToYuv420p : global::Java.Lang.Object {
	}
}

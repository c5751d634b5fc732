using System;
using Java.Interop;

namespace JCodec.MovTool {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='ChangeTimescale']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/ChangeTimescale", DoNotGenerateAcw=true)]
	public sealed partial class ChangeTimescale : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Cut']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Cut", DoNotGenerateAcw=true)]
	public sealed partial class Cut : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/movtool/Cut$Slice", DoNotGenerateAcw=true)]
		public sealed partial class Slice : global::Java.Lang.Object {
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Flattern']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Flattern", DoNotGenerateAcw=true)]
	public sealed partial class Flattern : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='InplaceEdit']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/InplaceEdit", DoNotGenerateAcw=true)]
	public sealed partial class InplaceEdit : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='MovDump']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/MovDump", DoNotGenerateAcw=true)]
	public sealed partial class MovDump : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Paste']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Paste", DoNotGenerateAcw=true)]
	public sealed partial class Paste : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='QTEdit']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/QTEdit", DoNotGenerateAcw=true)]
	public sealed partial class QTEdit : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='QTEdit.BaseCommand']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/QTEdit$BaseCommand", DoNotGenerateAcw=true)]
		public partial class BaseCommand : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='QTRefEdit']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/QTRefEdit", DoNotGenerateAcw=true)]
	public sealed partial class QTRefEdit : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='ReExport']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/ReExport", DoNotGenerateAcw=true)]
	public sealed partial class ReExport : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Remux']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Remux", DoNotGenerateAcw=true)]
	public sealed partial class Remux : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='SetPAR']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/SetPAR", DoNotGenerateAcw=true)]
	public sealed partial class SetPAR : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Strip']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Strip", DoNotGenerateAcw=true)]
	public partial class Strip : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Undo']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Undo", DoNotGenerateAcw=true)]
	public partial class Undo : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Util']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/Util", DoNotGenerateAcw=true)]
	public sealed partial class Util : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='Util.Pair']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/Util$Pair", DoNotGenerateAcw=true)]
		public sealed partial class Pair : global::Java.Lang.Object {


		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool']/class[@name='WebOptimize']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/WebOptimize", DoNotGenerateAcw=true)]
	public sealed partial class WebOptimize : global::Java.Lang.Object {
	}
}

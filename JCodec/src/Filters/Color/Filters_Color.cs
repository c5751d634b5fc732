using System;
using Java.Interop;

namespace JCodec.Filters.Color {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.filters.color']/class[@name='CVTColorFilter']"
	[global::Android.Runtime.Register ("org/jcodec/filters/color/CVTColorFilter", DoNotGenerateAcw=true)]
	public sealed partial class CVTColorFilter : global::Java.Lang.Object {
	}
}

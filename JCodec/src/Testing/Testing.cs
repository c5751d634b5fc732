using System;
using Java.Interop;

namespace JCodec.Testing {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.testing']/class[@name='TestTool']"
	[global::Android.Runtime.Register ("org/jcodec/testing/TestTool", DoNotGenerateAcw=true)]
	public partial class TestTool : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.testing']/class[@name='VerifyTool']"
	[global::Android.Runtime.Register ("org/jcodec/testing/VerifyTool", DoNotGenerateAcw=true)]
	public partial class VerifyTool : global::Java.Lang.Object {
	}
}

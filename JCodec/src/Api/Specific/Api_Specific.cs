using System;
using Java.Interop;

namespace JCodec.Api.Specific {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api.specific']/class[@name='AVCMP4Adaptor']"
	[global::Android.Runtime.Register ("org/jcodec/api/specific/AVCMP4Adaptor", DoNotGenerateAcw=true)]
	public sealed partial class AVCMP4Adaptor : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api.specific']/class[@name='GenericAdaptor']"
	[global::Android.Runtime.Register ("org/jcodec/api/specific/GenericAdaptor", DoNotGenerateAcw=true)]
	public sealed partial class GenericAdaptor : global::Java.Lang.Object {

	}
}

/*
 * Binds a Java interface with one operation on two Picture objects.
 */
using System;
using Android.Runtime;
using Java.Interop;
using JCodec.Common.Model;

namespace JCodec.Scale
{
	[global::Android.Runtime.Register ("org/jcodec/scale/Transform", "", "JCodec.Scale.ITransformInvoker")]
	public interface ITransform : IJavaObject, IDisposable
	{
		/// <summary>
		/// The signature's trailing V means no return value, so any result must reach the caller
		/// through the Picture arguments.
		/// </summary>
		[Register ("transform", "(Lorg/jcodec/common/model/Picture;Lorg/jcodec/common/model/Picture;)V", "GetTransform_Lorg_jcodec_common_model_Picture_Lorg_jcodec_common_model_Picture_Handler:JCodec.Scale.ITransformInvoker, JCodec")]
		void Transform (JCodec.Common.Model.Picture p0, JCodec.Common.Model.Picture p1);

	}
}

/*
 * Declares delegate types for JNI marshalling. Each takes the JNI environment and class handles,
 * then any further parameters, and returns a value.
 */
using System;

delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PJJ_L (IntPtr jnienv, IntPtr klass, long p0, long p1);

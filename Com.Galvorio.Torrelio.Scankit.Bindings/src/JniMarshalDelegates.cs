/*
 * Delegate shapes for JNI calls into managed code, each taking the JNI environment and a Java
 * handle first.
 */
using System;

/// <summary>
/// Letters give the parameters, then after the underscore the return: F float, J long, L Java
/// reference, V void.
/// </summary>
internal delegate IntPtr _JniMarshal_PPFF_L (IntPtr jnienv, IntPtr klass, float p0, float p1);
internal delegate IntPtr _JniMarshal_PPIIJJL_L (IntPtr jnienv, IntPtr klass, int p0, int p1, long p2, long p3, IntPtr p4);
internal delegate void _JniMarshal_PPJ_V (IntPtr jnienv, IntPtr klass, long p0);
internal delegate void _JniMarshal_PPLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);

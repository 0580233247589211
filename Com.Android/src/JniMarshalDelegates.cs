using System;

internal unsafe delegate int _JniMarshal_PPI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);

internal unsafe delegate global::System.IntPtr _JniMarshal_PPI_L (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);

internal unsafe delegate void _JniMarshal_PPI_V (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0);

internal unsafe delegate int _JniMarshal_PPLI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1);

internal unsafe delegate global::System.IntPtr _JniMarshal_PPLI_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, int p1);

/// <summary>
/// J is the JNI letter for a 64-bit long, used here for both the second parameter and the result.
/// </summary>
internal unsafe delegate long _JniMarshal_PPLJ_J (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, long p1);

internal unsafe delegate int _JniMarshal_PPLLI_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1, int p2);

internal unsafe delegate int _JniMarshal_PPLL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);

internal unsafe delegate global::System.IntPtr _JniMarshal_PPLL_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);

/// <summary>
/// Z marks a Java boolean, carried as C# bool; only the return type separates this delegate from
/// the next.
/// </summary>
internal unsafe delegate int _JniMarshal_PPLZ_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, bool p1);

internal unsafe delegate bool _JniMarshal_PPLZ_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, bool p1);

internal unsafe delegate global::System.IntPtr _JniMarshal_PPL_L (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);

internal unsafe delegate bool _JniMarshal_PPL_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);

internal unsafe delegate int _JniMarshal_PPZ_I (global::System.IntPtr jnienv, global::System.IntPtr klass, bool p0);

internal unsafe delegate void _JniMarshal_PPZ_V (global::System.IntPtr jnienv, global::System.IntPtr klass, bool p0);

/// <summary>
/// With nothing after PP, these delegates take no extra arguments, and only the suffix sets the
/// return type: int, long, void or bool.
/// </summary>
internal unsafe delegate int _JniMarshal_PP_I (global::System.IntPtr jnienv, global::System.IntPtr klass);

internal unsafe delegate long _JniMarshal_PP_J (global::System.IntPtr jnienv, global::System.IntPtr klass);

internal unsafe delegate void _JniMarshal_PP_V (global::System.IntPtr jnienv, global::System.IntPtr klass);

internal unsafe delegate bool _JniMarshal_PP_Z (global::System.IntPtr jnienv, global::System.IntPtr klass);

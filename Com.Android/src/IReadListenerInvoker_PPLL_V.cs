/*
 * Declares a JNI callback delegate taking two object handles and returning void.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

internal unsafe delegate void _JniMarshal_PPLL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0, global::System.IntPtr p1);

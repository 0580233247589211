/*
 * Declares a JNI callback delegate taking a double and returning void.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

internal unsafe delegate void _JniMarshal_PPD_V (global::System.IntPtr jnienv, global::System.IntPtr klass, double p0);

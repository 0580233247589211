/*
 * Declares a JNI callback delegate taking two ints and returning bool.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

internal unsafe delegate bool _JniMarshal_PPII_Z (global::System.IntPtr jnienv, global::System.IntPtr klass, int p0, int p1);

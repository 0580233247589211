/*
 * Declares a JNI callback delegate taking one object handle and returning void.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

internal unsafe delegate void _JniMarshal_PPL_V (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);

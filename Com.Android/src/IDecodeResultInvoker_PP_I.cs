/*
 * Declares JNI callback delegates that take env and class pointers: one returns a handle, the
 * other takes a handle and returns an int.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

internal unsafe delegate global::System.IntPtr _JniMarshal_PP_L (global::System.IntPtr jnienv, global::System.IntPtr klass);

internal unsafe delegate int _JniMarshal_PPL_I (global::System.IntPtr jnienv, global::System.IntPtr klass, global::System.IntPtr p0);

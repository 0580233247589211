/*
 * Binds the Java class BitmapUtils and forwards its three static bitmap helpers, Cut, GetBitmap
 * and RotateBitmap, to Java through the shared _members table. Each helper turns its arguments
 * into JNI values, with a null managed object becoming a Java null. It then calls the static Java
 * method by name and signature and wraps the returned Bitmap, which may be null. Cut alone
 * marshals an array: the Point[] is copied into a new Java array before the call and copied back
 * afterwards, so changes Java makes to the points reach the caller's array.
 */
using System;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Mlsdk.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='BitmapUtils']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/BitmapUtils", DoNotGenerateAcw=true)]
	public sealed class BitmapUtils : global::Java.Lang.Object {

		/// <summary>
		/// Shared table that binds the Java class by this JNI name for all static and instance
		/// calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/BitmapUtils", typeof (BitmapUtils));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal BitmapUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='BitmapUtils']/constructor[@name='BitmapUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BitmapUtils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the base already holds a Java object, so no second Java instance
			// is made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='BitmapUtils']/method[@name='cut' and count(parameter)=3 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='android.graphics.Point[]'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("cut", "(Landroid/graphics/Bitmap;[Landroid/graphics/Point;I)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap? Cut (global::Android.Graphics.Bitmap? original, global::Android.Graphics.Point?[]? border, int padding)
		{
			// NewArray builds a Java array holding the border points; the finally block copies it
			// back and frees it only when border is not null.
			IntPtr native_border = global::Android.Runtime.JNIEnv.NewArray (border);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Passes original by handle, or as a Java null when it is null.
				__args [0] = new JniArgumentValue (((object) original) == null ? IntPtr.Zero : ((global::Java.Lang.Object) original).Handle);
				__args [1] = new JniArgumentValue (native_border);
				// Padding goes to Java as a plain int with no check here; any range rule is
				// applied on the Java side.
				__args [2] = new JniArgumentValue (padding);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("cut.(Landroid/graphics/Bitmap;[Landroid/graphics/Point;I)Landroid/graphics/Bitmap;", __args);
				// Wraps the Java result as a Bitmap that owns its local reference; a Java null
				// becomes a null return.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (border != null) {
					// Copies element values from the Java array back into border after the call,
					// then deletes the array's local reference.
					global::Android.Runtime.JNIEnv.CopyArray (native_border, border);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_border);
				}
				GC.KeepAlive (original);
				GC.KeepAlive (border);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='BitmapUtils']/method[@name='getBitmap' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property']]"
		[global::Android.Runtime.Register ("getBitmap", "(Ljava/nio/ByteBuffer;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap? GetBitmap (global::Java.Nio.ByteBuffer? data, global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property? property)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The buffer is passed by handle without copying, so the Java method reads the
				// same ByteBuffer object the caller holds.
				__args [0] = new JniArgumentValue (((object) data) == null ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [1] = new JniArgumentValue (((object) property) == null ? IntPtr.Zero : ((global::Java.Lang.Object) property).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getBitmap.(Ljava/nio/ByteBuffer;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)Landroid/graphics/Bitmap;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (data);
				GC.KeepAlive (property);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='BitmapUtils']/method[@name='rotateBitmap' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("rotateBitmap", "(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap? RotateBitmap (global::Android.Graphics.Bitmap? bitmap, int quadrant)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (((object) bitmap) == null ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				// Quadrant is passed unchanged as an int; what each value means is defined by the
				// Java method.
				__args [1] = new JniArgumentValue (quadrant);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("rotateBitmap.(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the bitmap peer alive until Java returns, so its handle stays valid during
				// the call.
				GC.KeepAlive (bitmap);
			}
		}
	}
}

/*
 * Declares managed peers for two Java camera data classes and one class nested in the first. None
 * of them exposes a Java member, so .NET code can only hold these objects and pass them on.
 * DoNotGenerateAcw means no Java wrapper class is generated for them, because the Java classes
 * already exist.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraMeteringData']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraMeteringData", DoNotGenerateAcw=true)]
	public partial class CameraMeteringData : global::Java.Lang.Object {

		/// <summary>
		/// The binding runtime calls this to wrap a Java reference it already holds; transfer says
		/// whether the new peer takes over that JNI reference or leaves it to the caller.
		/// </summary>
		protected CameraMeteringData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraMeteringData.Area']"
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraMeteringData$Area", DoNotGenerateAcw=true)]
		public partial class Area : global::Java.Lang.Object {

			/// <summary>
			/// The dollar sign in the registered name marks a JVM nested class, so Area is a Java
			/// class of its own and not a field of its outer type.
			/// </summary>
			protected Area (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraZoomData']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraZoomData", DoNotGenerateAcw=true)]
	public partial class CameraZoomData : global::Java.Lang.Object {

		protected CameraZoomData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

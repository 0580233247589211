/*
 * Registers a resolver with the runtime for the com/galvorio/torrelio/ml/camera Java package, so
 * that Java class names in it can be mapped to managed types. On the first lookup a table of
 * "javaName:managedName" pairs is built, and each request is then resolved through it.
 */
using Android.Runtime;

namespace Java.Interop  {

	internal class __TypeRegistrations {
		
		/// <summary>
		/// Stays null until the first lookup; from then on it is reused for every request.
		/// </summary>
		static string[] package_com_galvorio_torrelio_ml_camera_mappings;
		
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string[] { "com/galvorio/torrelio/ml/camera" }, 
				new System.Converter<string, System.Type> [] { new System.Converter<string, System.Type> (lookup_com_galvorio_torrelio_ml_camera_package) });
		}

		/// <summary>
		/// Returns null when the Java name has no entry. Otherwise it turns the managed name into a
		/// loadable type name: "Galvorio.Torrelio.Ml.Camera.CameraConfig/Factory" becomes
		/// "Galvorio.Torrelio.Ml.Camera.CameraConfig+Factory", the form Type.GetType uses for
		/// nested types.
		/// </summary>
		static System.Type? Lookup(string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);

			if (t is null)
			{
				return null;
			}

			// Type.GetType with a name that carries no assembly searches only the calling assembly
			// and the core library.
			return System.Type.GetType (t.Replace ('/', '+'));
		}

		static System.Type? lookup_com_galvorio_torrelio_ml_camera_package (string klass)
		{
			// A Java $ nested name maps to a managed name with a /, which Lookup later rewrites to
			// +.
			if (package_com_galvorio_torrelio_ml_camera_mappings is null) package_com_galvorio_torrelio_ml_camera_mappings = new string[]{
				"com/galvorio/torrelio/ml/camera/CameraConfig:Galvorio.Torrelio.Ml.Camera.CameraConfig",
				"com/galvorio/torrelio/ml/camera/CameraConfig$Factory:Galvorio.Torrelio.Ml.Camera.CameraConfig/Factory",
				"com/galvorio/torrelio/ml/camera/CameraExposureData:Galvorio.Torrelio.Ml.Camera.CameraExposureData",
				"com/galvorio/torrelio/ml/camera/CameraManager:Galvorio.Torrelio.Ml.Camera.CameraManager",
				"com/galvorio/torrelio/ml/camera/CameraManager$CameraState:Galvorio.Torrelio.Ml.Camera.CameraManager/CameraState",
				"com/galvorio/torrelio/ml/camera/CameraMeteringData:Galvorio.Torrelio.Ml.Camera.CameraMeteringData",
				"com/galvorio/torrelio/ml/camera/CameraMeteringData$Area:Galvorio.Torrelio.Ml.Camera.CameraMeteringData/Area",
				"com/galvorio/torrelio/ml/camera/CameraZoomData:Galvorio.Torrelio.Ml.Camera.CameraZoomData",
				"com/galvorio/torrelio/ml/camera/CountryCodeBean:Galvorio.Torrelio.Ml.Camera.CountryCodeBean",
			};
			return Lookup (package_com_galvorio_torrelio_ml_camera_mappings, klass);
		}

		public __TypeRegistrations ()
		{
		}
	}
}

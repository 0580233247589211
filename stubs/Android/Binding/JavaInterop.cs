// Stand-in for the Android host's API (Java.Interop / Mono.Android), written from its callers:
// the Java.Interop types that the binding libraries call. There is no Java VM here, so a
// JNI call on a binding peer does nothing and returns the default value, unless its class or
// object is one that the host has (Stubs.JavaVM).
using System;

namespace Java.Interop {

	public partial interface IJavaPeerable : IDisposable {
		// Not in the real Java.Interop (it has PeerReference); Com.Alvovik.Decoderapi reads it through a cast.
		IntPtr Handle { get; }
	}

	public partial struct JniObjectReference {
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	public partial struct JniArgumentValue {
		readonly long value;

		public JniArgumentValue (IntPtr value) { this.value = (long) value; }
		public JniArgumentValue (int value) { this.value = value; }
		public JniArgumentValue (bool value) { this.value = value ? 1 : 0; }
		public JniArgumentValue (long value) { this.value = value; }
		public JniArgumentValue (float value) { this.value = BitConverter.SingleToInt32Bits (value); }
		public JniArgumentValue (sbyte value) { this.value = value; }

		// An object argument's handle, for the Java classes that the host has (Stubs.JavaVM).
		internal IntPtr Handle => (IntPtr) value;
	}

	public sealed partial class JniType {
		public JniObjectReference PeerReference { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed partial class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string[] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string[] TypeParameters { get; }
	}

	public partial class JniPeerMembers {
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			ManagedPeerType = managedPeerType;
			// The type name is not looked up, so PeerReference stays the default reference and not
			// the Java class.
			JniPeerType = new JniType ();
			InstanceMethods = new JniInstanceMethods ();
			// Only the static methods keep the class name, so only static calls can reach a class
			// the host has; instance calls find their object through the peer's handle.
			StaticMethods = new JniStaticMethods { className = jniPeerTypeName };
			StaticFields = new JniStaticFields ();
			InstanceFields = new JniInstanceFields ();
		}

		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }
		public JniInstanceFields InstanceFields { get; }

		// The void* overloads take the JValue* that Galvorio.Torrelio.Ml.Camera passes (the real API has JniArgumentValue* only).
		public sealed unsafe partial class JniInstanceMethods {
			/// <summary>
			/// No Java object is made; the default, invalid reference comes back, where
			/// Java.Interop returns the new instance.
			/// </summary>
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, void* parameters) => default;
			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, void* parameters) { }

			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Stubs.JavaVM.Invoke (self, encodedMember, parameters);
			/// <summary>
			/// Unlike the JniArgumentValue* overload above, this one never reaches the host's
			/// object, so the call has no effect.
			/// </summary>
			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, void* parameters) { }
			/// <summary>
			/// Always the default reference; the method's Java result is never returned.
			/// </summary>
			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			/// <summary>
			/// True only when the host's object answers the call with true; for any other object or
			/// method it is false.
			/// </summary>
			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Stubs.JavaVM.Invoke (self, encodedMember, parameters) is true;
			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

			public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

			public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
			public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
			public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		}

		// The void* and IntPtr overloads take the JValue* (Galvorio.Torrelio.Ml.Camera) and IntPtr.Zero (Galvorio.Hianalytics) that the callers pass.
		public sealed unsafe partial class JniStaticMethods {
			internal string className;

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
				=> new JniObjectReference (Stubs.JavaVM.InvokeStatic (className, encodedMember, parameters) is IntPtr handle ? handle : IntPtr.Zero);
			public JniObjectReference InvokeObjectMethod (string encodedMember, void* parameters) => default;
			public JniObjectReference InvokeObjectMethod (string encodedMember, IntPtr parameters) => default;
			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => default;
			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => default;
			public int InvokeInt32Method (string encodedMember, IntPtr parameters) => default;
			public float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters) => default;
		}

		public sealed partial class JniStaticFields {
			public JniObjectReference GetObjectValue (string encodedMember) => default;
			public int GetInt32Value (string encodedMember) => default;
			public void SetValue (string encodedMember, int value) { }
		}

		public sealed partial class JniInstanceFields {
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self)
				=> new JniObjectReference (Stubs.JavaVM.GetField (self, encodedMember) is IntPtr handle ? handle : IntPtr.Zero);
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
			public sbyte GetSByteValue (string encodedMember, IJavaPeerable self) => default;
			public void SetValue (string encodedMember, IJavaPeerable self, sbyte value) { }
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => default;
			public void SetValue (string encodedMember, IJavaPeerable self, int value) { }
			public long GetInt64Value (string encodedMember, IJavaPeerable self) => default;
			public void SetValue (string encodedMember, IJavaPeerable self, long value) { }
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => Stubs.JavaVM.GetField (self, encodedMember) is true;
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
		}
	}
}

// Stand-in for the Java VM's side of the binding peers (no Java VM runs here), written from the
// JNI calls of Com.Alvovik.Decoderapi: the Java objects of the Java classes that the host has (stubs/Android/Device)
// and of the callable wrappers that managed code makes (JNIEnv.StartCreateInstance) get a handle.
// A binding's JNI call then reaches them: a method of such a class is answered by it, an instance
// field is read from its object, a string's handle gives its text, and GetObject gives a handle's
// managed peer, made with the peer type's (IntPtr, JniHandleOwnership) constructor the first time.
// A call on another class or on a peer without a handle does nothing and returns the default.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Stubs {

	// A Java object: its instance fields by "name.signature"; its class answers its methods.
	unsafe class JavaObject {
		public readonly IntPtr Handle;
		public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();

		public JavaObject ()
		{
			Handle = JavaVM.Add (this);
		}

		// An instance method by "name.signature": its result, a Java object as its handle.
		public virtual object Invoke (string encodedMember, JniArgumentValue* parameters) => null;
	}

	static unsafe class JavaVM {
		delegate object StaticMethods (string encodedMember, JniArgumentValue* parameters);

		// The Java classes that the host has, with their static methods.
		static readonly Dictionary<string, StaticMethods> classes = new Dictionary<string, StaticMethods> {
			["com/alvovik/decoderapi/DecoderHelper"] = DecoderHelper.InvokeStatic,
		};

		static long lastHandle;
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object> ();
		// The Java side holds its peers, as a global reference does.
		static readonly Dictionary<IntPtr, IJavaPeerable> peers = new Dictionary<IntPtr, IJavaPeerable> ();

		// A Java object (a JavaObject or a string) and its handle.
		public static IntPtr Add (object javaObject)
		{
			var handle = (IntPtr) (++lastHandle);
			objects [handle] = javaObject;
			return handle;
		}

		public static void SetPeer (IntPtr handle, IJavaPeerable peer)
		{
			if (handle != IntPtr.Zero)
				peers [handle] = peer;
		}

		public static void Release (IntPtr handle) => peers.Remove (handle);

		public static object GetObject (IntPtr handle, Type type)
		{
			if (peers.TryGetValue (handle, out IJavaPeerable peer))
				return peer;
			return objects.ContainsKey (handle)
				? Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new object[] { handle, JniHandleOwnership.DoNotTransfer }, null)
				: null;
		}

		public static string GetString (IntPtr handle) => objects.GetValueOrDefault (handle) as string;

		public static object GetField (IJavaPeerable self, string encodedMember)
			=> (objects.GetValueOrDefault (self.Handle) as JavaObject)?.Fields.GetValueOrDefault (encodedMember);

		public static object Invoke (IJavaPeerable self, string encodedMember, JniArgumentValue* parameters)
			=> (objects.GetValueOrDefault (self.Handle) as JavaObject)?.Invoke (encodedMember, parameters);

		public static object InvokeStatic (string className, string encodedMember, JniArgumentValue* parameters)
			=> classes.TryGetValue (className, out StaticMethods methods) ? methods (encodedMember, parameters) : null;

		// Java calls a method of a callable wrapper: the method that its managed peer registers under
		// that Java name and signature runs, each argument given as its peer.
		public static void Call (IntPtr self, string name, string signature, params IntPtr[] args)
		{
			IJavaPeerable peer = peers [self];
			MethodInfo method = peer.GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
				.Single (m => m.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r && r.Name == name && r.Signature == signature);
			method.Invoke (peer, method.GetParameters ().Select ((p, i) => GetObject (args [i], p.ParameterType)).ToArray ());
		}
	}
}

// Stand-in for the Android host (Mono.Android Java.IO, Java.Util, Java.Lang): files, UUIDs, starting
// a process (Runtime.Exec runs the command on this machine) and the bit of Java reflection the
// Bluetooth printer uses (a Java method is the .NET method of the same name, first letter upper-case).
using System;
using System.Diagnostics;
using System.Linq;
using Android.Runtime;

namespace Java.IO {

	public partial class File : Java.Lang.Object {
		readonly string path;

		public File (string path) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.path = path;
		}

		/// <summary>
		/// GetFullPath also resolves "." and ".." segments, which Java's getAbsolutePath leaves in
		/// place.
		/// </summary>
		public string AbsolutePath => System.IO.Path.GetFullPath (path);
		public string Name => System.IO.Path.GetFileName (path);
	}

	public partial class IOException : System.IO.IOException {
		public IOException (string message) : base (message) { }
	}
}

namespace Java.Util {

	public partial class UUID : Java.Lang.Object {
		readonly Guid value;

		UUID (Guid value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.value = value;
		}

		/// <summary>
		/// Guid.Parse accepts more formats than Java, such as braces or no hyphens, and throws
		/// FormatException where Java throws IllegalArgumentException.
		/// </summary>
		public static UUID FromString (string name) => new UUID (Guid.Parse (name));

		public override string ToString () => value.ToString ();
	}
}

namespace Java.Lang {

	public partial class Object {
		Class javaClass;

		public Class Class => javaClass ??= new Class (GetType ());

		public static implicit operator Object (int value) => new Integer (value);
	}

	public partial class Class {
		readonly Type type;

		internal Class (Type type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.type = type;
		}

		public Reflect.Method GetMethod (string name, params Class[] parameterTypes)
		{
			string netName = char.ToUpperInvariant (name[0]) + name.Substring (1);
			Type[] types = parameterTypes.Select (p => p.type).ToArray ();
			return new Reflect.Method (type.GetMethod (netName, types) ?? throw new NoSuchMethodException (name));
		}
	}

	public sealed partial class Integer : Object {
		readonly int value;

		public Integer (int value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.value = value;
		}

		public static Class Type { get; } = new Class (typeof (int));

		public int IntValue () => value;
	}

	public partial class NoSuchMethodException : System.MissingMethodException {
		public NoSuchMethodException (string name) : base (name) { }
	}

	public sealed partial class Runtime : Object {
		Runtime () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		static readonly Runtime runtime = new Runtime ();

		public static Runtime GetRuntime () => runtime;

		public Process Exec (string[] progArray)
		{
			var info = new ProcessStartInfo (progArray[0]) { RedirectStandardOutput = true, RedirectStandardError = true };
			foreach (string arg in progArray.Skip (1))
				info.ArgumentList.Add (arg);
			return new Process (System.Diagnostics.Process.Start (info));
		}
	}

	public partial class Process : Object {
		readonly System.Diagnostics.Process process;

		internal Process (System.Diagnostics.Process process) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.process = process;
		}

		public int WaitFor ()
		{
			process.WaitForExit ();
			return process.ExitCode;
		}

		public void Destroy ()
		{
			if (!process.HasExited)
				process.Kill ();
			process.Dispose ();
		}
	}
}

namespace Java.Lang.Reflect {

	public sealed partial class Method : Java.Lang.Object {
		readonly System.Reflection.MethodInfo method;

		internal Method (System.Reflection.MethodInfo method) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.method = method;
		}

		/// <summary>
		/// A method returning a value that is not a Java.Lang.Object, such as a bool, throws
		/// InvalidCastException here; Java would box the value.
		/// </summary>
		public Java.Lang.Object Invoke (Java.Lang.Object obj, params Java.Lang.Object[] args) =>
			(Java.Lang.Object) method.Invoke (obj, args.Select (a => a is Java.Lang.Integer i ? (object) i.IntValue () : a).ToArray ());
	}
}

// Stand-in for the Android host's API (Java.Interop / Mono.Android), written from its callers:
// the Android / Java / Org classes that the binding libraries name only as parameter,
// return and field types (no member of them is called). Android.OS, Android.Print and
// Android.Widget hold one class each because Com.Velrara names those namespaces in `using` directives.
using System;
using Android.Runtime;

namespace Android.Content {
	public partial class Context : Java.Lang.Object {
		/// <summary>
		/// Only the handle constructor is given; unlike Android's abstract Context, this class is
		/// not abstract and has none of its methods.
		/// </summary>
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class Intent : Java.Lang.Object {
		/// <summary>
		/// As with every class in this file, no member but the handle constructor exists, so code
		/// that calls any Android method on these types will not compile against them.
		/// </summary>
		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Graphics {
	public partial class Bitmap : Java.Lang.Object {
		protected Bitmap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class Point : Java.Lang.Object {
		protected Point (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class Rect : Java.Lang.Object {
		protected Rect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Media {
	public partial class Image : Java.Lang.Object {
		protected Image (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Net {
	public partial class Uri : Java.Lang.Object {
		protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.OS {
	public partial class Bundle : Java.Lang.Object {
		protected Bundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Print {
	public partial class PrintManager : Java.Lang.Object {
		protected PrintManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Util {
	public partial class Pair : Java.Lang.Object {
		protected Pair (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial class SparseArray : Java.Lang.Object {
		protected SparseArray (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Views {
	public partial class TextureView : Java.Lang.Object {
		protected TextureView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public partial interface ISurfaceHolder : IJavaObject {
	}
}

namespace Android.Views.Animations {
	public partial interface IInterpolator : IJavaObject {
	}
}

namespace Android.Widget {
	public partial class TextView : Java.Lang.Object {
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Nio {
	public partial class ByteBuffer : Java.Lang.Object {
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Util {
	public partial class LinkedHashMap : Java.Lang.Object {
		protected LinkedHashMap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Org.Json {
	public partial class JSONObject : Java.Lang.Object {
		protected JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

// Stand-in for the Android host (Mono.Android, AndroidX): classes the app names only in `using`
// directives and aliases, and one class in each namespace that it imports without using a type of
// it (a `using` needs the namespace to exist).

namespace Android.Graphics {
	public static partial class BitmapFactory { }
}

namespace Android.Util {
	public static partial class TypedValue { }
}

namespace Android.Provider {
	public static partial class MediaStore { }
}

namespace Android.Icu.Text {
	public abstract partial class Transliterator { }
}

namespace Java.Util.Jar {
	public partial class Attributes { }
}

namespace Android.Content.Res {
	public sealed partial class AssetManager { }
}

namespace Android.Database.Sqlite {
	public sealed partial class SQLiteDatabase { }
}

namespace Android.Hardware {
	public sealed partial class SensorManager { }
}

namespace AndroidX.Core.Widget {
	public sealed partial class TextViewCompat { }
}

namespace Java.Net {
	public partial class InetAddress { }
}

namespace Java.Security {
	public abstract partial class MessageDigest { }
}

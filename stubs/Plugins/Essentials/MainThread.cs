// Stand-in for Xamarin.Essentials.MainThread (the package's net10.0 build throws for it): the main thread is the
// one Xamarin.Forms' platform services run the UI on.
namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !Xamarin.Forms.Device.IsInvokeRequired;
    }
}

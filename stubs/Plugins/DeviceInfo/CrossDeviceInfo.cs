// Stand-in for Plugin.DeviceInfo (Xam.Plugin.DeviceInfo), which is not served here. The app only names the class
// (an alias in MainModel.LoginAndDocs.cs); the device's identity comes from MainActivity.Device and License.GetMacAddr.
namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
    }
}

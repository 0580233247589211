// Stand-in for Xamarin.Essentials.MediaPicker and FileResult (the package's net10.0 build throws for them). This host
// has no camera: the photo "taken" is the image file named by the environment variable DRANEREX_CAMERA_PHOTO; without
// it the user leaves the camera without a photo (null), as on a device.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }
        public string FileName { get; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public static class MediaPicker
    {
        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
        {
            string path = Environment.GetEnvironmentVariable("DRANEREX_CAMERA_PHOTO");
            return Task.FromResult(string.IsNullOrEmpty(path) || !File.Exists(path) ? null : new FileResult(path));
        }
    }
}

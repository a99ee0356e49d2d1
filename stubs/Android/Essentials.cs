// Stand-in for Xamarin.Essentials, whose package throws NotImplementedInReferenceAssemblyException
// off a device: only the members the app calls, answered by the stand-in device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle) { }

        // No Essentials permission request is ever open, so no result is awaited.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults) { }
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }

        public static DisplayInfo MainDisplayInfo { get { return new DisplayInfo(1080, 1920, 3); } }
    }

    public static class FileSystem
    {
        // The app's cache folder, under this machine's temporary folder.
        public static string CacheDirectory { get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "com.xed.obletra", "cache")).FullName; } }
    }

    public enum DevicePlatform { Android, iOS }

    public class FilePickerFileType
    {
        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes) { }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
        public FilePickerFileType FileTypes { get; set; }
    }

    public class FileResult
    {
        public string FullPath { get; set; }
    }

    public static class FilePicker
    {
        static TaskCompletionSource<FileResult> picking;

        // The device's picker asks for a path on standard input; the launcher hands it the line.
        public static Task<FileResult> PickAsync(PickOptions options)
        {
            Console.WriteLine("[picker] " + options.PickerTitle + ": type a path, or an empty line to cancel");
            picking = new TaskCompletionSource<FileResult>();
            return picking.Task;
        }

        // True when a picker was open and took the line.
        internal static bool Answer(string line)
        {
            TaskCompletionSource<FileResult> open = picking;
            picking = null;
            open?.SetResult(line.Length == 0 ? null : new FileResult { FullPath = Path.GetFullPath(line) });
            return open != null;
        }
    }
}

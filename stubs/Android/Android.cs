// Stand-in for Android (Mono.Android) and AndroidX, which need the Android workload: a plain
// device with only the members MainActivity and its pages call. Its state is kept: window flags,
// orientation, granted permissions and the secure settings hold what was set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { }
        public string[] Categories { get; set; }
        public string[] DataPathPatterns { get; set; }
        public string[] DataMimeTypes { get; set; }
        public string[] DataHosts { get; set; }
        public string[] DataSchemes { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Content.Context
    {
        public static Content.Context Context { get; } = new Application();
    }

    public partial class Activity : Content.Context
    {
        public Content.Intent Intent { get; set; }
        public Views.Window Window { get; } = new Views.Window();
        public Content.PM.ScreenOrientation RequestedOrientation { get; set; } = Content.PM.ScreenOrientation.Unspecified;

        // No other activity is installed on this device, so nothing answers the request.
        public void StartActivityForResult(Content.Intent intent, int requestCode) { }

        public object GetSystemService(string name)
        {
            return name == ActivityService ? new ActivityManager() : null;
        }

        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        public virtual void OnBackPressed() { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Content.PM.Permission[] grantResults) { }
    }

    public class ActivityManager
    {
        public class RunningAppProcessInfo
        {
            public int Pid { get; set; }
            public string ProcessName { get; set; }
        }

        // As Android gives it to an app: its own process alone.
        public IList RunningAppProcesses
        {
            get
            {
                return new List<RunningAppProcessInfo> { new RunningAppProcessInfo { Pid = OS.Process.MyPid(), ProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName } };
            }
        }

        // Background processes of other apps are Android's own; none runs on this device.
        public void KillBackgroundProcesses(string packageName) { }
    }

    // MainActivity.ShowError builds one but is never called, so nothing is shown.
    public class AlertDialog
    {
        public class Builder
        {
            public Builder(Content.Context context) { }
            public AlertDialog Create() { return new AlertDialog(); }
        }

        public void SetTitle(string title) { }
        public void SetMessage(string message) { }
        public void SetButton(string text, EventHandler handler) { }
        public void SetButton2(string text, EventHandler handler) { }
        public void Show() { }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string ActivityService = "activity";
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public string PackageName { get { return "com.xed.obletra"; } }
    }

    public class ContentResolver
    {
        public const string SchemeContent = "content";
        public const string SchemeFile = "file";

        // The device's one document provider serves this machine's files: a link's last segment
        // is the file's full path, escaped, as in content://documents/document/%2Fhome%2Fa.vg4.
        public System.IO.Stream OpenInputStream(Net.Uri uri)
        {
            return System.IO.File.OpenRead(uri.LastPathSegment);
        }
    }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action) { Action = action; }
        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; set; }
        public string Type { get; set; }
        public Net.Uri Data { get; set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800 }

    public enum Permission { Denied = -1, Granted = 0 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Net
{
    public class Uri
    {
        readonly System.Uri uri;

        Uri(string text) { uri = new System.Uri(text); }

        /// <summary>
        /// Text that is not an absolute URI throws UriFormatException here; Android's Uri.parse
        /// accepts any string without checking it.
        /// </summary>
        public static Uri Parse(string text) { return new Uri(text); }

        public string Scheme { get { return uri.Scheme; } }
        public string Path { get { return uri.LocalPath; } }
        /// <summary>
        /// With a trailing slash the last segment keeps it, and a link with no path gives "/";
        /// Android drops empty segments and gives null there.
        /// </summary>
        public string LastPathSegment { get { return System.Uri.UnescapeDataString(uri.Segments[uri.Segments.Length - 1]); } }
    }
}

namespace Android.OS
{
    public class Bundle { }

    public static class Environment
    {
        // All-files access is granted on this device.
        public static bool IsExternalStorageManager { get { return true; } }
    }

    public enum Signal { Kill = 9 }

    public static class Process
    {
        public static int MyPid() { return System.Environment.ProcessId; }

        // An app can end only its own process; that ends the program.
        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
            {
                System.Environment.Exit(0);
            }
        }

        public static void SendSignal(int pid, Signal signal) { KillProcess(pid); }
    }

    public enum BuildVersionCodes { M = 23, UpsideDownCake = 34 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get { return BuildVersionCodes.UpsideDownCake; } }
            public static string Release { get { return "14"; } }
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionManageAppAllFilesAccessPermission = "android.settings.MANAGE_APP_ALL_FILES_ACCESS_PERMISSION";

        public static class Secure
        {
            static readonly Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "development_settings_enabled", "0" },
                { "android_id", Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(System.Environment.MachineName))).Substring(0, 16).ToLowerInvariant() },
            };

            public static string GetString(Content.ContentResolver resolver, string name)
            {
                return values.TryGetValue(name, out string value) ? value : null;
            }

            public static int GetInt(Content.ContentResolver resolver, string name, int def)
            {
                // A stored value that is not an integer throws FormatException here; Android
                // returns def for it.
                return values.TryGetValue(name, out string value) ? int.Parse(value) : def;
            }

            /// <summary>
            /// Any name is written here; on Android an app without WRITE_SECURE_SETTINGS gets a
            /// SecurityException.
            /// </summary>
            public static bool PutInt(Content.ContentResolver resolver, string name, int value)
            {
                values[name] = value.ToString();
                return true;
            }
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        // The ids in Resource are this app's own; no library's ids need updating.
        public static void UpdateIdValues() { }
    }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags { Fullscreen = 0x400, ForceNotFullscreen = 0x800, SecureScreen = 0x2000 }

    public class WindowManagerLayoutParams
    {
        public WindowManagerFlags Flags { get; set; }
    }

    public class Window
    {
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        public void AddFlags(WindowManagerFlags flags) { SetFlags(flags, flags); }
        public void ClearFlags(WindowManagerFlags flags) { SetFlags(0, flags); }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        internal static readonly HashSet<string> granted = new HashSet<string>();

        public static Android.Content.PM.Permission CheckSelfPermission(Android.Content.Context context, string permission)
        {
            return granted.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        // The user allows each permission asked for, and the activity is told so.
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            // Each result is Granted, the enum's zero.
            var results = new Android.Content.PM.Permission[permissions.Length];
            foreach (string permission in permissions)
            {
                Content.ContextCompat.granted.Add(permission);
            }
            // The result arrives before this returns; on Android it comes later, after the user
            // answers the dialog.
            activity.OnRequestPermissionsResult(requestCode, permissions, results);
        }
    }
}

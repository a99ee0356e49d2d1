/*
 * Hosts the Xamarin.Forms app as the launcher activity on Android; other apps can also open it on
 * .vg4 or .pdf4 files. OnCreate records an opened file's path, asks for missing runtime
 * permissions and switches to full screen. It then subscribes to form messages that set the screen
 * orientation, starts Forms and loads App. Public static flags are shared with the forms, so
 * pause, resume and back-press handling depends on which form is named in form. Static helpers use
 * the saved activity to block screenshots, list or end processes and release the video session.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using App.Security;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Collections;
using Uri = global::Android.Net.Uri;
using Intent = Android.Content.Intent;


namespace ObleTra.Droid
{
    /// <summary>
    /// Lets file managers and other apps hand this activity a file whose path ends in .vg4 or
    /// .pdf4, through a content or file link of any host and type. The ConfigurationChanges below
    /// make the activity handle rotation itself, so SetOrientation turning the screen does not
    /// recreate it and rebuild the forms.
    /// </summary>
    [IntentFilter(new[] { "android.intent.action.VIEW",
                      "android.intent.action.SEND",
                      "android.intent.action.EDIT",
                      "android.intent.action.GET_CONTENT",
                      "android.intent.action.SENDTO"
                      },
                      Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE", "android.intent.category.OPENABLE" },
                      DataPathPatterns = new[] { ".*\\\\.vg4", ".*\\\\.pdf4" },
                      DataMimeTypes = new[] { "*/*", "*/*" },
                      DataHosts = new[] { "*", "*" },
                      DataSchemes = new[]
                      {
                           ContentResolver.SchemeContent,
                           ContentResolver.SchemeFile
                       })]
    [Activity(Name = "ObleTra.Droid.MainActivity", Label = "ObleTra", Icon = "@drawable/Icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // Set in OnCreate; SecureScreen, RunningProcesses and KillProcess read it, so calling them
        // before OnCreate gives a null reference.
        private static MainActivity mainactivity;
        // Filled by RequestPermissions with the permissions not yet granted; it stays null if that
        // method throws before its last step.
        private string[] permissionsToRequest;
        // Name of the current form; OnPause, OnResume and OnBackPressed compare it to
        // "PlayerForm", "StartForm" and "NullForm".
        public static string form = "";
        // True only while OnResume is building a new PlayerForm.
        public static bool mainrun = false;
        public static bool resumed = false;
        // Set by each pause and by OnResume when it acts; OnPause clears it after stopping the
        // player, so the next resume acts again.
        public static bool paused = false;
        // Set when the activity was started with a view action, that is, opened on a file by
        // another app.
        public static bool fromfilemanager = false;
        // Path of the file the activity was opened with (for a content link, its copy in the cache);
        // when set, a back press ends the process.
        public static string filepath;

        private static MainActivity Activity()
        {
            return mainactivity;
        }

        private static void Save(MainActivity value)
        {
            mainactivity = value;
        }

        // Opens the system page for granting all-files access only when the app lacks it, then
        // ends this process, so the app has to be started again after the grant; any exception is
        // swallowed.
        private void RequestAllFileAccessPermission()
        {
            try
            {
                if (!Android.OS.Environment.IsExternalStorageManager)
                {
                    // The settings page opens only for the package that its data names.
                    Intent intent = new Intent(Android.Provider.Settings.ActionManageAppAllFilesAccessPermission, Uri.Parse("package:" + PackageName));

                    StartActivityForResult(intent, 3);
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                }
            }
            catch { }
        }
       
        // Intent handling and the permission request come before base.OnCreate; Save(this) comes
        // before the forms load, and Forms.Init runs after base.OnCreate and before
        // LoadApplication.
        protected override void OnCreate(Bundle bundle)
        {

            string action = Intent.Action;
            string type = Intent.Type;
            Android.Net.Uri data = Intent.Data;

            // Only a view intent sets filepath; a send or other action from the filter starts the
            // app as if launched normally.
            if (Intent.ActionView.Equals(action))
            {
                // All-files access is asked for only when the intent names a MIME type.
                if (!string.IsNullOrEmpty(type))
                {
                    RequestAllFileAccessPermission();
                 
                }
                fromfilemanager = true;
                filepath = data.Path;
                // A content link's path names no file, so its content is copied to the cache under
                // the link's file name.
                if (ContentResolver.SchemeContent.Equals(data.Scheme))
                {
                    // E.g. a link whose path ends in /documents/movie.vg4 becomes
                    // <cache>/movie.vg4; File.Create overwrites an earlier copy of the same name.
                    filepath = System.IO.Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, System.IO.Path.GetFileName(data.Path));
                    // Both streams are disposed when the copy ends, so the cached file is complete
                    // and closed before OnCreate goes on.
                    using (System.IO.Stream input = ContentResolver.OpenInputStream(data), output = System.IO.File.Create(filepath))
                    {
                        input.CopyTo(output);
                    }
                }

            }

            // this in code that what it does in android manifest
            RequestPermissions();

            // Runtime requests exist only from Android 6.0 (API 23); on older versions
            // install-time grants apply. Any exception here releases the video session.
            try
            {
                // Nothing is asked when every permission is already granted or RequestPermissions
                // threw and left the array null.
                if (permissionsToRequest != null && permissionsToRequest.Length > 0)
                {
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
                        ActivityCompat.RequestPermissions(this, permissionsToRequest, 0);
                }
            }
            catch { Clear(); }

            // Saved before the forms load so SecureScreen and the process helpers can reach this
            // activity.
            Save(this);
            // Clearing the forced non-full-screen flag lets the full-screen flag take effect.
            Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
            Window.AddFlags(WindowManagerFlags.Fullscreen);

            // Each form posts a message under its own name, and the matching SetOrientation
            // overload handles it.
            MessagingCenter.Subscribe<PlayerForm>(this, "PlayerForm", SetOrientation);
            MessagingCenter.Subscribe<StartForm>(this, "StartForm", SetOrientation);
            MessagingCenter.Subscribe<NullForm>(this, "NullForm", SetOrientation);

            base.OnCreate(bundle);

            Xamarin.Essentials.Platform.Init(this, bundle);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            // Set once here, before the app loads, so the display stays awake from the first page
            // on.
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true;
            LoadApplication(new App());
           
        }

        // Collects, in a fixed order, each of the six permissions below that is not yet granted,
        // checked against the application context. E.g. with only storage missing the array holds
        // READ_EXTERNAL_STORAGE then WRITE_EXTERNAL_STORAGE. An exception releases the video
        // session and leaves permissionsToRequest unchanged.
        private void RequestPermissions()
        {
            try
            {
                List<string> list = new List<string>();
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, "android.permission.READ_EXTERNAL_STORAGE") != Android.Content.PM.Permission.Granted)
                {
                    list.Add("android.permission.READ_EXTERNAL_STORAGE");
                }
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, "android.permission.WRITE_EXTERNAL_STORAGE") != Android.Content.PM.Permission.Granted)
                {
                    list.Add("android.permission.WRITE_EXTERNAL_STORAGE");
                }
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, "android.permission.INTERNET") != Android.Content.PM.Permission.Granted)
                {
                    list.Add("android.permission.INTERNET");
                }
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, "android.permission.CHANGE_WIFI_STATE") != Android.Content.PM.Permission.Granted)
                {
                    list.Add("android.permission.CHANGE_WIFI_STATE");
                }
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, "android.permission.ACCESS_NETWORK_STATE") != Android.Content.PM.Permission.Granted)
                {
                    list.Add("android.permission.ACCESS_NETWORK_STATE");
                }
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, "android.permission.WAKE_LOCK") != Android.Content.PM.Permission.Granted)
                {
                    list.Add("android.permission.WAKE_LOCK");
                }
                permissionsToRequest = list.ToArray();
            }
            catch (Exception)
            {
                Clear();
            }
        }

        // Passes the result to Xamarin.Essentials first so its pending permission requests
        // complete, then to the base activity.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        // Reads the global development-settings switch; a missing setting counts as 0, so the
        // result is true only when developer options are turned on.
        public static bool DeveloperOption()
        {
           return (Android.Provider.Settings.Secure.GetInt(Android.App.Application.Context.ContentResolver, "development_settings_enabled", 0) != 0);
         }

        // The secure window flag stops screenshots and screen recording of this window; the change
        // is posted to the main thread because window flags may only change there, so any thread
        // may call this.
        public static void SecureScreen()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Activity().Window.SetFlags(global::Android.Views.WindowManagerFlags.SecureScreen, global::Android.Views.WindowManagerFlags.SecureScreen);
            }
            );
        }

        // Asks the saved activity's activity manager for running app processes; the list is
        // untyped, so callers cast each item.
        public static IList RunningProcesses()
        {
            Android.App.ActivityManager activityManager = (Android.App.ActivityManager)Activity().GetSystemService(Context.ActivityService);
            return activityManager.RunningAppProcesses;
        }

        // Tries three ways in turn: a kill signal to pid, Process.KillProcess on pid, then a
        // request to kill the background processes of the package named processName. The platform
        // carries out each only where this app is allowed to.
        public static void KillProcess(string processName, int pid)
        {
            Android.App.ActivityManager activityManager = (Android.App.ActivityManager)Activity().GetSystemService(Context.ActivityService);
            Android.OS.Process.SendSignal(pid, Android.OS.Signal.Kill);
            Android.OS.Process.KillProcess(pid);
            activityManager.KillBackgroundProcesses(processName);
        }

        // Releases the video session; OnCreate's permission steps call it when they throw.
        public static void Clear()
        {
            SecureVideoSession.ReleaseResources();
        }

        protected override void OnPause()
        {
            base.OnPause();

            // E.g. on start, resume sets resumed true while paused is false, so it acts and sets
            // paused true; a pause before any timer tick finds both true and does nothing.
            paused = true;
            // Acts only once the player's timer has ticked since the last resume, as each tick sets
            // resumed back to false.
            if (resumed != paused)
            {
                // Only the player page is stopped: focus goes false and paused is cleared, so the
                // next OnResume acts.
                if (form == "PlayerForm")
                {
                    PlayerForm.focus = false;
                    paused = false;
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            resumed = true;
            // Runs on the first resume, and after a pause that stopped the player, which set paused
            // back to false.
            if (resumed != paused)
            {
               // Setting paused here makes a repeated resume, without a pause that stopped the
               // player, do nothing.
               paused = true;
               // Switches to a new player page only when form names the start page and
               // NullForm.firstuse is false, then calls SeekTo(0, 0) on the session.
               if (form == "StartForm" && NullForm.firstuse == false)
               {
                    PlayerForm.focus = true;
                    mainrun = true;
                    global::Xamarin.Forms.Application.Current.MainPage = new PlayerForm();
                    mainrun = false;
                    SecureVideoSession.SeekTo(0, 0);
                }
            }
        }

        // Stopping and killing app without getting any other error
        public override void OnBackPressed()
        {
            // The base handler is not called, so back does not close the activity; instead the
            // player's points, page index and time go back to zero and NullForm is shown in
            // portrait.
            SecureVideoSession.ReleaseResources();
            PlayerForm.CurrentPoint = 0;
            PlayerForm.point = 0;
            SecureVideoSession.SetPageIndex(0);
            PlayerForm.timetemp = 0;
            this.RequestedOrientation = ScreenOrientation.Portrait;
            global::Xamarin.Forms.Application.Current.MainPage = new NullForm();
            try
            {
                // The folder is deleted with all its contents; a failure leaves it in place and
                // the handler goes on.
                if (System.IO.Directory.Exists(@"sdcard//ObleTraPlayerData"))
                {
                    System.IO.Directory.Delete(@"sdcard//ObleTraPlayerData", true);
                }
            }
            catch { }

            // When form already names NullForm the process ends here; otherwise form becomes
            // StartForm first.
            if (form == "NullForm")
            {
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                return;
            }
            form = "StartForm";

            if(filepath != null)
            {
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            }
        }
        // Builds and shows a two-button alert; neither button does more than close it, and the
        // second button's label is the Android release string.
        private void ShowError(string title, string msg)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            AlertDialog alert = builder.Create();
            alert.SetTitle(title);
            alert.SetMessage(msg);
            alert.SetButton("Yes", (c, ev) =>
            {
            });
            alert.SetButton2(Build.VERSION.Release, (c, ev) =>
            {
               
            });
            alert.Show();
        }
        // Handlers for the form messages subscribed in OnCreate: the player page forces landscape,
        // the start and null pages portrait.
        private void SetOrientation(PlayerForm obj)
        {
            RequestedOrientation = ScreenOrientation.Landscape;
        }
        private void SetOrientation(StartForm obj)
        {
            RequestedOrientation = ScreenOrientation.Portrait;
        }
        private void SetOrientation(NullForm obj)
        {
            RequestedOrientation = ScreenOrientation.Portrait;
        }
        
    }
}

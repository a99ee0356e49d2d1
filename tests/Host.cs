using System;
using System.IO;
using System.Reflection;
using Android.Content;
using App.Security;
using LibVLCSharp.Forms.Shared;
using ObleTra.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace ObleTra.Droid.Tests
{
    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection { }

    // MainActivity with its lifecycle calls open to the tests, as Android makes them.
    public class TestActivity : MainActivity
    {
        public void Create() { OnCreate(null); }
        public void Load(Xamarin.Forms.Application application) { LoadApplication(application); }
        public void Resume() { OnResume(); }
        public void Pause() { OnPause(); }

        public string[] Asked
        {
            get { return (string[])typeof(MainActivity).GetField("permissionsToRequest", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this); }
        }
    }

    // The device the app runs on: one MainActivity, started as a file manager starts it, whose
    // start stops at the waiting page; the pages then show in a plain Forms application.
    public static class Host
    {
        public static readonly string Dir = Path.Combine(AppContext.BaseDirectory, "data");
        public static readonly string StartFile = Path.Combine(Dir, "start.vg4");
        public static readonly TestActivity Activity;
        public static readonly Exception StartError;
        public static readonly string[] FirstAsked;
        static readonly Xamarin.Forms.Application application;

        static Host()
        {
            Environment.SetEnvironmentVariable("LICENCE_SERVER_URL", LicenceServer.RefusingServer.Start());
            Activity = new TestActivity { Intent = new Intent(Intent.ActionView) { Type = "application/octet-stream", Data = Android.Net.Uri.Parse("file://" + StartFile) } };
            try
            {
                Activity.Create();
            }
            catch (Exception e)
            {
                StartError = e;
            }
            FirstAsked = Activity.Asked;
            application = new Xamarin.Forms.Application { MainPage = new ContentPage() };
            Activity.Load(application);
        }

        public static byte[] Data(string name) { return File.ReadAllBytes(Path.Combine(Dir, name)); }

        // Writes a locked file in the layout of the README.
        public static string Locked(string name, string fileType, bool watermark, double duration, params byte[][] parts)
        {
            string path = Path.Combine(Dir, name);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write("Lesson");
                writer.Write(fileType);
                writer.Write(watermark);
                writer.Write(duration);
                writer.Write(parts.Length);
                foreach (byte[] part in parts)
                {
                    writer.Write(part.Length);
                    writer.Write(part);
                }
            }
            return path;
        }

        public static bool Pump(Func<bool> done, double seconds = 15)
        {
            return MainLoop.RunUntil(done, TimeSpan.FromSeconds(seconds));
        }

        public static void Wait(double seconds) { Pump(() => false, seconds); }

        public static Page Shown { get { return Xamarin.Forms.Application.Current.MainPage; } }

        // Opens the file on the serial page, passes the check as an acceptance would, and has
        // MainActivity.OnResume build the player, as it does after the player was used.
        public static PlayerForm ResumePlayer(string path)
        {
            SecureVideoSession.LoadFile(path);
            SecureVideoSession.serialDone = true;
            SecureVideoSession.serialContent = "SERIAL-42";
            NullForm.firstuse = false;
            Activity.Resume();
            return (PlayerForm)Shown;
        }

        // The user drags the player's slider to value.
        public static void Drag(PlayerForm player, double value)
        {
            Slider seekbar = player.FindByName<Slider>("seekbar");
            ((ISliderController)seekbar).SendDragStarted();
            seekbar.Value = value;
            ((ISliderController)seekbar).SendDragCompleted();
        }

        public static LibVLCSharp.Shared.MediaPlayer Player(Page page)
        {
            return page.FindByName<MediaPlayerElement>("Player").MediaPlayer;
        }

        // Sets the state a new launch starts from and ends the timers of the last test's player,
        // as OnPause does.
        public static void Reset()
        {
            PlayerForm.focus = false;
            Wait(1.2);
            // A start that stops at the waiting page leaves its App as the current one.
            Xamarin.Forms.Application.Current = application;
            SecureVideoSession.ReleaseResources();
            SecureVideoSession.serialContent = "";
            SecureVideoSession.hasSerial = false;
            SecureVideoSession.serialDone = false;
            SecureVideoSession.hasChecked = false;
            SecureVideoSession.SetPageIndex(0);
            PlayerForm.CurrentPoint = 0;
            PlayerForm.point = 0;
            PlayerForm.timetemp = 0;
            PlayerForm.focus = true;
            PlayerForm.timebardrag = true;
            PlayerForm.timebarchange = false;
            MainActivity.form = "";
            MainActivity.paused = false;
            MainActivity.resumed = false;
            NullForm.firstuse = false;
            Android.Provider.Settings.Secure.PutInt(null, "development_settings_enabled", 0);
            Forms.Alerts.Clear();
        }
    }
}

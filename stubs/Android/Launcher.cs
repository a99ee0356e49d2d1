// Stand-in for Android's part in starting the app: `dotnet run --project src -- [FILE]` builds the
// launch Intent (MAIN, or VIEW with FILE as a file manager opens it), creates MainActivity, runs
// its start-up and then the main-thread loop until the app ends its process. Each line typed
// presses a key: back, pause, resume, or ok (answers the open alert with its cancel button); an
// open file picker takes the line instead. An exception that escapes the app is printed and the
// program exits 1, as Android stops a crashed app.
using System;
using System.IO;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    public partial class Activity
    {
        static int Main(string[] args)
        {
            if (System.Environment.GetEnvironmentVariable("LICENCE_SERVER_URL") == null)
            {
                System.Environment.SetEnvironmentVariable("LICENCE_SERVER_URL", LicenceServer.RefusingServer.Start());
            }
            var intent = new Content.Intent(Content.Intent.ActionMain);
            if (args.Length > 0)
            {
                intent = new Content.Intent(Content.Intent.ActionView) { Type = "application/octet-stream", Data = Net.Uri.Parse(new System.Uri(Path.GetFullPath(args[0])).AbsoluteUri) };
            }
            Activity activity = new ObleTra.Droid.MainActivity { Intent = intent };
            try
            {
                activity.OnCreate(null);
                activity.OnStart();
                activity.OnResume();
                new Thread(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        string key = line.Trim();
                        MainLoop.Post(() => activity.Press(key), TimeSpan.Zero);
                    }
                }) { IsBackground = true }.Start();
                MainLoop.RunUntil(() => false, Timeout.InfiniteTimeSpan);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }

        void Press(string key)
        {
            if (Xamarin.Essentials.FilePicker.Answer(key))
            {
                return;
            }
            switch (key)
            {
                case "back": OnBackPressed(); break;
                case "pause": OnPause(); break;
                case "resume": OnResume(); break;
                case "ok":
                    if (Forms.Alerts.Count > 0)
                    {
                        var alert = Forms.Alerts[Forms.Alerts.Count - 1];
                        Forms.Alerts.Remove(alert);
                        alert.SetResult(false);
                    }
                    break;
                default: Console.WriteLine("keys: back, pause, resume, ok"); break;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using ObleTra.Droid;
using Xamarin.Forms;

namespace App.Security
{
    /// <summary>
    /// The locked file that is open (.vg4 video or .pdf4 PDF), the check of the buyer's serial with
    /// the licence server, and the playback of the file's one-minute parts.
    /// </summary>
    public static class SecureVideoSession
    {
        // The licence server's answer once it accepted the serial; the player shows it as the
        // watermark.
        public static string serialContent = "";
        public static bool hasSerial = false;
        public static bool serialDone = false;
        public static bool hasChecked = false;
        // "On": all parts are read when the file opens; "RowsForm": a part is read from the file
        // when playback needs it, through DownloadRange.
        public static string fileType;
        public static string filePath;
        // Whether the licence server answered the last check.
        public static bool connection = false;
        // False while DownloadRange reads.
        public static bool pointReady = true;

        static readonly HttpClient client = new HttpClient();
        static string serialBuffer = "";
        static string deviceId = "";
        static string serialKey = "";
        // The next part to read; while part k plays it is k + 2, or k + 1 for the last part.
        static int pageIndex = 0;
        static string title;
        static bool watermark;
        static double duration;
        static byte[][] parts;
        static PlayerForm player;

        public static void SetSerialBuffer(string text) { serialBuffer = text; }
        public static void SetDeviceId(string id) { deviceId = id; }
        public static void SetSerialKey(string key) { serialKey = key; }
        public static void SetPageIndex(int index) { pageIndex = index; }
        public static int GetPageIndex() { return pageIndex; }
        public static bool GetWatermarkFlag() { return watermark; }

        /// <summary>
        /// Reads the file at path and opens it: the serial page while no key was given, the
        /// licence check once one was, and the viewer when the check has passed.
        /// </summary>
        public static void LoadFile(string path)
        {
            filePath = path;
            using (BinaryReader reader = Open(path))
            {
                parts = new byte[reader.ReadInt32()][];
            }
            if (fileType != "RowsForm")
            {
                DownloadRange(path, 0, parts.Length);
            }
            pageIndex = 0;
            if (serialDone)
            {
                NullForm.OnTop(false);
            }
            else if (!hasSerial)
            {
                NullForm.OnTop(true);
            }
            else
            {
                CheckSerial();
            }
        }

        // Reads the file's header (title, file type, watermark flag and duration in seconds); the
        // part count follows, then each part as its length and bytes.
        static BinaryReader Open(string path)
        {
            var reader = new BinaryReader(File.OpenRead(path));
            title = reader.ReadString();
            fileType = reader.ReadString();
            watermark = reader.ReadBoolean();
            duration = reader.ReadDouble();
            return reader;
        }

        /// <summary>
        /// Reads count parts of the file at path, from part first on.
        /// </summary>
        public static void DownloadRange(string path, int first, int count)
        {
            pointReady = false;
            using (BinaryReader reader = Open(path))
            {
                reader.ReadInt32();
                for (int i = 0; i < first + count; i++)
                {
                    int length = reader.ReadInt32();
                    if (i < first)
                    {
                        reader.BaseStream.Seek(length, SeekOrigin.Current);
                    }
                    else
                    {
                        parts[i] = reader.ReadBytes(length);
                    }
                }
            }
            pointReady = true;
        }

        // Asks the licence server at LICENCE_SERVER_URL whether the serial key holds for this
        // device. An acceptance opens the viewer; a refusal, or no answer, is shown on the page.
        static void CheckSerial()
        {
            SetDeviceId(Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, "android_id"));
            bool accepted = false;
            string answer;
            try
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "serial", serialKey }, { "device", deviceId } });
                HttpResponseMessage response = client.PostAsync(Environment.GetEnvironmentVariable("LICENCE_SERVER_URL"), form).GetAwaiter().GetResult();
                connection = true;
                accepted = response.StatusCode == HttpStatusCode.OK;
                answer = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                connection = false;
                answer = "The licence server could not be reached: " + e.Message;
            }
            hasChecked = true;
            SetSerialBuffer(answer);
            if (accepted)
            {
                serialDone = true;
                serialContent = answer;
                NullForm.OnTop(false);
            }
            else
            {
                Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Licence", answer, "OK");
            }
        }

        /// <summary>
        /// Opens the file in the player, or shows its error when developer options are on.
        /// </summary>
        public static void OpenPlayer(PlayerForm form)
        {
            player = form;
            // The player's timer sizes its slider by the duration, and shows the error from there.
            form.setDuration(duration);
            if (Protect(form.setError))
            {
                return;
            }
            form.setNumOfPoints(parts.Length);
            form.ChangeTitle(title);
            form.SerialContent(serialContent);
        }

        /// <summary>
        /// Opens the file's PDF in the viewer, or shows its error when developer options are on.
        /// </summary>
        public static void OpenPdf(Pdfviewer form)
        {
            if (Protect(form.ShowError))
            {
                return;
            }
            form.ChangeTitle(title);
            if (serialDone)
            {
                if (fileType == "RowsForm")
                {
                    DownloadRange(filePath, 0, 1);
                }
                form.PlayPdf(new MemoryStream(parts[0]));
            }
        }

        // Secures the screen and ends every other running process; with developer options on it
        // shows the reason and returns true.
        static bool Protect(Action<string> showError)
        {
            MainActivity.SecureScreen();
            foreach (Android.App.ActivityManager.RunningAppProcessInfo process in MainActivity.RunningProcesses())
            {
                if (process.Pid != Android.OS.Process.MyPid())
                {
                    MainActivity.KillProcess(process.ProcessName, process.Pid);
                }
            }
            if (MainActivity.DeveloperOption())
            {
                showError("Developer options are on. Turn them off to open this file.");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the given part and plays it from the given second.
        /// </summary>
        public static void SeekTo(int part, int seconds)
        {
            if (Deferred(() => SeekTo(part, seconds)))
            {
                return;
            }
            pageIndex = part;
            ReadNext();
            StartPlayback(seconds);
        }

        /// <summary>
        /// Plays the part read last from the given second, and reads the one after it.
        /// </summary>
        public static void StartPlayback(int seconds)
        {
            if (Deferred(() => StartPlayback(seconds)) || player == null || !serialDone)
            {
                return;
            }
            int part = pageIndex - 1;
            player.setCurrentPoint(part);
            player.PlayVideo(new MemoryStream(parts[part]), seconds);
            if (pageIndex < parts.Length)
            {
                ReadNext();
            }
        }

        static void ReadNext()
        {
            if (fileType == "RowsForm")
            {
                DownloadRange(filePath, pageIndex, 1);
            }
            pageIndex++;
        }

        // libVLC raises its events on a thread of its own, which must not call back into the
        // player: such a call is handed to the main thread, and dropped if another part has
        // started by then.
        static bool Deferred(Action call)
        {
            if (!Device.IsInvokeRequired)
            {
                return false;
            }
            int playing = PlayerForm.CurrentPoint;
            Device.BeginInvokeOnMainThread(() =>
            {
                if (PlayerForm.CurrentPoint == playing)
                {
                    call();
                }
            });
            return true;
        }

        /// <summary>
        /// Stops playback and lets go of the player; the file read stays open.
        /// </summary>
        public static void ReleaseResources()
        {
            player?.StopPlayback();
            player = null;
        }
    }
}

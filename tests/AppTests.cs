using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using App.Security;
using ObleTra.Droid;
using Syncfusion.SfPdfViewer.XForms;
using Xamarin.Forms;
using Xunit;
using static ObleTra.Droid.Tests.Host;

namespace ObleTra.Droid.Tests
{
    // One test a job, through the app's own code on the stand-in device.
    [Collection("app")]
    public class AppTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each starts from Reset's state; the shared
        /// "app" collection keeps these tests from running in parallel over the app's static
        /// fields.
        /// </summary>
        public AppTests() { Reset(); }

        static string TwoParts(string name, string fileType = "On")
        {
            return Locked(name, fileType, false, 120, Data("part0.mkv"), Data("part1.mkv"));
        }

        [Fact]
        public void StartTakesTheFileFromTheViewIntentAndStopsAtTheHiddenWaitingPage()
        {
            Assert.Equal(StartFile, MainActivity.filepath);
            Assert.True(MainActivity.fromfilemanager);
            Assert.Equal(6, FirstAsked.Length);
            // Masked to the two fullscreen bits so other window flags don't matter: Fullscreen
            // must be set and ForceNotFullscreen clear.
            Assert.Equal(WindowManagerFlags.Fullscreen, Activity.Window.Attributes.Flags & (WindowManagerFlags.Fullscreen | WindowManagerFlags.ForceNotFullscreen));
            // Every start through Create ends in this exception, raised under NullForm; the later
            // Create calls below expect it too.
            Assert.IsType<KeyNotFoundException>(StartError);
            Assert.Contains("hidden string", StartError.Message);
            Assert.Contains("NullForm", StartError.StackTrace);

            // A content link's path names no file: the file is its copy, which opens.
            string linked = TwoParts("linked.vg4");
            // The path is escaped whole, so its slashes become %2F and the stub resolver reads the
            // full path from the link's last segment.
            var viaLink = new TestActivity { Intent = new Intent(Intent.ActionView) { Data = Android.Net.Uri.Parse("content://documents/document/" + Uri.EscapeDataString(linked)) } };
            Assert.Throws<KeyNotFoundException>(() => viaLink.Create());
            Assert.Equal("linked.vg4", Path.GetFileName(MainActivity.filepath));
            SecureVideoSession.LoadFile(MainActivity.filepath);
            Assert.IsType<StartForm>(Shown);

            // Started again, it asks for none: all were granted.
            Assert.Throws<KeyNotFoundException>(() => Activity.Create());
            Assert.Empty(Activity.Asked);
        }

        [Fact]
        public void OpeningAFileShowsTheSerialPage()
        {
            // Both are set to values LoadFile must undo, so the asserts below show the reset
            // rather than a default.
            Activity.RequestedOrientation = ScreenOrientation.Landscape;
            SecureVideoSession.SetPageIndex(3);

            SecureVideoSession.LoadFile(TwoParts("open.vg4"));

            Assert.IsType<StartForm>(Shown);
            Assert.Equal("StartForm", MainActivity.form);
            Assert.Equal(ScreenOrientation.Portrait, Activity.RequestedOrientation);
            Assert.Equal(0, SecureVideoSession.GetPageIndex());
        }

        [Fact]
        public void TheLicenceServerRefusesATypedKeyAndAnEmptyOneIsAskedFor()
        {
            SecureVideoSession.LoadFile(TwoParts("licence.vg4"));
            Page start = Shown;
            var check = (IButtonController)start.FindByName<Button>("checkButton");

            check.SendClicked();
            // Alert indexes count from zero, so these asserts need Reset to have left no alert in
            // the list.
            Assert.Contains("serial key", Forms.Alerts[0].Message);
            Assert.False(SecureVideoSession.hasChecked);

            start.FindByName<Entry>("serialEntry").Text = "KEY-1234";
            check.SendClicked();
            Assert.Equal(LicenceServer.RefusingServer.Reason, Forms.Alerts[1].Message);
            Assert.True(SecureVideoSession.connection);
            Assert.True(SecureVideoSession.hasChecked);
            Assert.False(SecureVideoSession.serialDone);
            Assert.Same(start, Shown);

            // With no server to answer, the reason says so and the file stays closed too.
            string server = Environment.GetEnvironmentVariable("LICENCE_SERVER_URL");
            // Nothing listens on port 1 of the loopback address, so the connection is refused at
            // once instead of waiting on a timeout.
            Environment.SetEnvironmentVariable("LICENCE_SERVER_URL", "http://127.0.0.1:1/");
            try
            {
                check.SendClicked();
            }
            finally
            {
                // Restored in finally even when the click throws; a null value removes the
                // variable again.
                Environment.SetEnvironmentVariable("LICENCE_SERVER_URL", server);
            }
            Assert.Contains("could not be reached", Forms.Alerts[2].Message);
            Assert.False(SecureVideoSession.connection);
            Assert.False(SecureVideoSession.serialDone);
            Assert.Same(start, Shown);
        }

        [Fact]
        public void ThePlayerPlaysThePartsInOrder()
        {
            // Its first part lists its audio track first.
            PlayerForm.movieWidth = 0;
            PlayerForm player = ResumePlayer(Locked("watch.vg4", "On", false, 120, Data("audiofirst.mkv"), Data("part1.mkv")));
            Label time = player.FindByName<Label>("Time");
            bool offMainThread = false;
            // Any change made off the main thread sets the flag for good, through the |=.
            player.FindByName<Slider>("seekbar").ValueChanged += (sender, e) => offMainThread |= Device.IsInvokeRequired;

            Assert.True(Pump(() => Player(player).IsPlaying && Player(player).Time > 0));
            Assert.Equal(0, PlayerForm.CurrentPoint);
            Assert.Equal((160, 120), (PlayerForm.movieWidth, PlayerForm.movieHeight));
            Assert.Equal(ScreenOrientation.Landscape, Activity.RequestedOrientation);
            Assert.True(Pump(() => time.Text == "00:00:00 - 00:02:00"));

            Assert.True(Pump(() => PlayerForm.CurrentPoint == 1 && Player(player).IsPlaying));
            Assert.True(Pump(() => time.Text.StartsWith("00:01:0") && time.Text.EndsWith(" - 00:02:00")));

            // After the last part, playback returns to the first, and the slider to 0 on the
            // main thread.
            Assert.True(Pump(() => PlayerForm.CurrentPoint == 0 && Player(player).IsPlaying));
            Assert.False(offMainThread);
        }

        [Fact]
        public void TheControlsChangeSpeedPauseAndSeek()
        {
            PlayerForm player = ResumePlayer(TwoParts("controls.vg4"));
            Assert.True(Pump(() => Player(player).IsPlaying));

            ((IButtonController)player.FindByName<ImageButton>("prev")).SendClicked();
            Assert.Equal(0.75f, Player(player).Rate);
            // Compared character for character, so the double and triple spaces are part of the
            // expected title.
            Assert.Equal("Lesson  Speed =   0.75x", player.Title);
            ((IButtonController)player.FindByName<ImageButton>("normal")).SendClicked();
            Assert.Equal(1f, Player(player).Rate);
            ((IButtonController)player.FindByName<ImageButton>("next")).SendClicked();
            Assert.Equal(1.25f, Player(player).Rate);
            Assert.EndsWith(" 1.25x", player.Title);

            var play = (IButtonController)player.FindByName<ImageButton>("play");
            play.SendClicked();
            Assert.True(Pump(() => !Player(player).IsPlaying, 5));
            play.SendClicked();
            Assert.True(Pump(() => Player(player).IsPlaying, 5));

            // Set to 5 s, libVLC reports 5000 at once, then 0 until the part has opened, so the
            // time is followed past 5000; played from 0 it would pass 5 s only after 4 s at 1.25x.
            Drag(player, 65);
            // A drag to 65 of the 120 total lands 5 s into the second part, so each part counts
            // for 60 s: CurrentPoint 1, point 5.
            Assert.True(Pump(() => PlayerForm.CurrentPoint == 1 && Player(player).Time > 5000, 3));
            Assert.Equal(5, PlayerForm.point);
        }

        [Fact]
        public void ThePdfViewerGetsTheFilesPdf()
        {
            string path = Locked("doc.pdf4", "On", true, 0, Data("doc.pdf"));
            SecureVideoSession.LoadFile(path);
            SecureVideoSession.serialDone = true;

            var viewer = new Pdfviewer();
            Xamarin.Forms.Application.Current.MainPage = viewer;

            SfPdfViewer pdf = viewer.FindByName<SfPdfViewer>("Sfpdf");
            // The viewer must be handed a MemoryStream, or the cast throws, holding exactly the
            // plain PDF's bytes.
            Assert.Equal(Data("doc.pdf"), ((MemoryStream)pdf.InputFileStream).ToArray());
            Assert.False(pdf.Toolbar.Visibility["AnnotationEditButton"]);
            Assert.False(pdf.Toolbar.Visibility["CommentsButton"]);
            Assert.Equal("Lesson", viewer.Title);

            // The serial moves over the page while it is shown, and no longer once it has gone.
            Label serial = viewer.FindByName<Label>("Serial");
            double x = serial.TranslationX;
            Assert.True(Pump(() => serial.TranslationX != x, 1));
            Xamarin.Forms.Application.Current.MainPage = new ContentPage();
            // The short wait lets a tick already due run before the position is read; after that,
            // half a second must bring no move.
            Wait(0.2);
            x = serial.TranslationX;
            Wait(0.5);
            Assert.Equal(x, serial.TranslationX);
        }

        [Fact]
        public void DeveloperOptionsStopThePlayerWithItsError()
        {
            Android.Provider.Settings.Secure.PutInt(null, "development_settings_enabled", 1);
            // Cleared first so the assert at the end shows the player set it again.
            Activity.Window.ClearFlags(WindowManagerFlags.SecureScreen);

            PlayerForm player = ResumePlayer(TwoParts("protect.vg4"));

            Assert.True(Pump(() => Forms.Alerts.Count == 1));
            Assert.Contains("Developer options", Forms.Alerts[0].Message);
            Assert.Equal(0, player.NumOfPoints);
            Assert.False(Player(player).IsPlaying);
            Assert.True(Activity.Window.Attributes.Flags.HasFlag(WindowManagerFlags.SecureScreen));
        }

        [Fact]
        public void BackPauseAndResume()
        {
            string path = Locked("resume.vg4", "On", true, 120, Data("part0.mkv"), Data("part1.mkv"));
            SecureVideoSession.LoadFile(path);
            SecureVideoSession.serialDone = true;
            SecureVideoSession.serialContent = "SERIAL-42";
            // The player as the accepted check opens it, for the first use.
            NullForm.firstuse = true;
            Xamarin.Forms.Application.Current.MainPage = new PlayerForm();
            Assert.True(Pump(() => Player(Shown).IsPlaying));

            Activity.Pause();
            Assert.True(Pump(() => !Player(Shown).IsPlaying, 3));

            // A back press leaves form at "StartForm"; on resume the player is built again and
            // plays, under the moving serial watermark.
            MainActivity.form = "StartForm";
            Activity.Resume();
            PlayerForm again = (PlayerForm)Shown;
            Assert.True(Pump(() => Player(again).IsPlaying));
            Assert.Equal("SERIAL-42", Player(again).MarqueeString(LibVLCSharp.Shared.VideoMarqueeOption.Text));
            int x = Player(again).MarqueeInt(LibVLCSharp.Shared.VideoMarqueeOption.X);
            Assert.True(Pump(() => Player(again).MarqueeInt(LibVLCSharp.Shared.VideoMarqueeOption.X) != x, 3));

            // With the second part playing, it still moves one pixel a 200 ms tick.
            Assert.True(Pump(() => PlayerForm.CurrentPoint == 1 && Player(again).IsPlaying));
            int steps = 0, y = Player(again).MarqueeInt(LibVLCSharp.Shared.VideoMarqueeOption.Y);
            Pump(() =>
            {
                int now = Player(again).MarqueeInt(LibVLCSharp.Shared.VideoMarqueeOption.Y);
                steps += now == y ? 0 : 1;
                y = now;
                return false;
            }, 2);
            // At one pixel a 200 ms tick, 2 s gives about 10 moves; the range 5 to 11 leaves room
            // for late or merged ticks.
            Assert.InRange(steps, 5, 11);
            PlayerForm.point = 7;
            PlayerForm.timetemp = 61;
            // A back press ends in the same KeyNotFoundException as a start; the asserts below
            // show it still reset the values set just above.
            Assert.Throws<KeyNotFoundException>(() => Activity.OnBackPressed());
            Assert.True(Pump(() => !Player(again).IsPlaying, 3));
            Assert.Equal(0, PlayerForm.CurrentPoint);
            Assert.Equal(0, PlayerForm.point);
            Assert.Equal(0, PlayerForm.timetemp);
            Assert.Equal(0, SecureVideoSession.GetPageIndex());
            Assert.Equal(ScreenOrientation.Portrait, Activity.RequestedOrientation);

            // Once the waiting page has taken its place, the player's timers are gone and leave
            // the next file's first use to its own player.
            Xamarin.Forms.Application.Current.MainPage = new ContentPage();
            NullForm.firstuse = true;
            Wait(1.5);
            Assert.True(NullForm.firstuse);
        }
    }
}

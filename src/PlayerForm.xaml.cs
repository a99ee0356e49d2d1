/*
 * Plays a video made of one-minute parts through LibVLC, with one seconds-based slider and a time
 * label covering the whole length, where slider value s maps to part s / 60 at offset s % 60.
 * PlayVideo plays a single part from a MemoryStream, and calls into SecureVideoSession start, seek
 * or fetch parts. A one-second Device timer started by timerplay drives the label, the slider,
 * error alerts and end-of-video handling, while LibVLC's TimeChanged and EndReached events move on
 * to the next part. A second 200 ms timer bounces a watermark text around the frame, and a grid
 * label moves to a random row about once a minute. Most state is static, so it carries over into
 * the next instance of the page.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LibVLCSharp.Shared;
using LibVLCSharp.Forms.Shared;
using System.IO;
using System.Reflection;
using Android.Content;
using App.Security;

namespace ObleTra.Droid
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerForm : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and shared by the MediaPlayer and every Media built in
        /// PlayVideo.
        /// </summary>
        LibVLC libVLC;
        /// <summary>
        /// Set by setError; the next timerplay tick clears it and shows it in an alert that ends
        /// the process.
        /// </summary>
        string error;
        /// <summary>
        /// Full length in seconds, set by setDuration; timerplay reads it once when it starts, and
        /// seekbar_ValueChanged reads it on each change.
        /// </summary>
        double duration;

        /// <summary>
        /// Count of one-minute parts; CurrentPoint equal to it marks the end in timerplay, and
        /// CurrentPoint below NumOfPoints - 1 means another part follows.
        /// </summary>
        public int NumOfPoints;
        /// <summary>
        /// Index of the part playing; the position in the whole video is CurrentPoint * 60 plus the
        /// player time in seconds.
        /// </summary>
        public static int CurrentPoint;
        /// <summary>
        /// Offset in seconds within the target part, set by SeekToSeekbar.
        /// </summary>
        public static int point;
        public static bool seekbarchange = false;
        /// <summary>
        /// Counts timerplay ticks; above 60 it resets and setserial moves the label.
        /// </summary>
        public static int timer = 0;
        public static int timer2 = 0;
        /// <summary>
        /// When true, the next tick ends the timerplay loop without stopping playback.
        /// </summary>
        public static bool crashtime = false;
        public static int dragtemp = 0;
        /// <summary>
        /// Slider value at the last tick while playing; the constructor resumes from it, since
        /// being static it outlives the page.
        /// </summary>
        public static double timetemp = 0;
        /// <summary>
        /// Set by SeekToSeekbar for RowsForm files; Media_Ended reads and clears it.
        /// </summary>
        public static bool timebarchange = false;
        /// <summary>
        /// Frame size in pixels from PlayVideo, which bounds the watermark's positions.
        /// </summary>
        public static int movieWidth;
        public static int movieHeight;
        /// <summary>
        /// Watermark step per tick on each axis, +1 or -1.
        /// </summary>
        public static int xdirection = 1;
        public static int ydirection = 1;
        /// <summary>
        /// False while the user drags the slider; ticks then leave the slider and label alone, and
        /// SeekToSeekbar does nothing.
        /// </summary>
        public static bool timebardrag = true;
        /// <summary>
        /// A tick that finds this false stops playback and ends the timerplay loop.
        /// </summary>
        public static bool focus = true;
        /// <summary>
        /// Side setserial uses next; empty at first, so the first call puts the label in column 5.
        /// </summary>
        private string serialSide = "";
        public static int timee = 0;
        /// <summary>
        /// Guards StartSerialTimer so only one watermark timer runs per page.
        /// </summary>
        bool marqueeTimer = false;
        /// <summary>
        /// Set in OnDisappearing; both timer callbacks return false once it is true.
        /// </summary>
        bool closed = false;

        /// <summary>
        /// Builds the player with hardware decoding and the built-in controls hidden, and attaches
        /// the LibVLC event handlers before any media plays.
        /// </summary>
        public PlayerForm()
        {
            InitializeComponent();

            setserial();
            // Core.Initialize has to run before the LibVLC instance is created.
            Core.Initialize();
            LibVLCSharpFormsRenderer.Init();
            NavigationPage.SetHasNavigationBar(this, false);
            libVLC = new LibVLC();
            Player.PlaybackControls.IsVisible = false;
            Player.MediaPlayer = new MediaPlayer(libVLC);
            Player.MediaPlayer.EnableHardwareDecoding = true;
            Player.MediaPlayer.EndReached += Media_Ended;
            Player.MediaPlayer.TimeChanged += PlaybackTimeChanged;


            SecureVideoSession.OpenPlayer(this);
            MainActivity.form = "PlayerForm";
            // On a resumed run the tick restarts from the static timetemp and the watermark starts
            // at once; otherwise the tick starts only on first use, at 0.
            if (MainActivity.mainrun)
            {
                timerplay(timetemp);
                marquee();
            }
            else
            {
                if (NullForm.firstuse)
                {
                    timerplay(0);
                }
            }
        }

        /// <summary>
        /// Moves the watermark one pixel per axis, turning back at 0 and at width - 250 or height -
        /// 50; with an 800 px frame X climbs to 550 and then goes back down. Returning false once
        /// the page is closed ends the timer.
        /// </summary>
        private bool SerialTimer()
        {
            if (Player.MediaPlayer.IsPlaying)
            {

                if (Player.MediaPlayer.MarqueeInt(VideoMarqueeOption.X) >= movieWidth - 250 && xdirection == 1)
                {
                    xdirection = -1;
                }
                if (Player.MediaPlayer.MarqueeInt(VideoMarqueeOption.X) <= 0 && xdirection == -1)
                {
                    xdirection = 1;
                }
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.X, Player.MediaPlayer.MarqueeInt(VideoMarqueeOption.X) + xdirection);
                if (Player.MediaPlayer.MarqueeInt(VideoMarqueeOption.Y) >= movieHeight - 50 && ydirection == 1)
                {
                    ydirection = -1;
                }
                if (Player.MediaPlayer.MarqueeInt(VideoMarqueeOption.Y) <= 0 && ydirection == -1)
                {
                    ydirection = 1;
                }
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.Y, Player.MediaPlayer.MarqueeInt(VideoMarqueeOption.Y) + ydirection);
            }
            return !closed;
        }

        /// <summary>
        /// Only when the session's watermark flag is set, shows the serial text at size 25 and
        /// opacity 70 at a random spot, X below width - 150 and Y below height - 50, then starts
        /// the moving timer. movieWidth must be at least 150 and movieHeight at least 50, or
        /// Random.Next throws.
        /// </summary>
        public void marquee()
        {
            if (SecureVideoSession.GetWatermarkFlag())
            {
                Random rnd = new Random();
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.Enable, 1);
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.Size, 25);
                int rndInt = rnd.Next(0, movieWidth - 150);
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.X, rndInt);
                rndInt = rnd.Next(0, movieHeight - 50);
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.Y, rndInt);
                Player.MediaPlayer.SetMarqueeInt(VideoMarqueeOption.Opacity, 70);
                Player.MediaPlayer.SetMarqueeString(VideoMarqueeOption.Text, SecureVideoSession.serialContent);
                StartSerialTimer();
            }
        }


        /// <summary>
        /// Announces the page through MessagingCenter under the message "PlayerForm", with the page
        /// as sender.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send(this, "PlayerForm");
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The page goes when another takes its place, and is not shown again; its timers end.
            closed = true;
        }

        /// <summary>
        /// The title ends in a rate token that changetitle later replaces, e.g. "Intro  Speed =
        /// 1x".
        /// </summary>
        public void ChangeTitle(string input)
        {
            this.Title = input + "  Speed =   1x";
        }

        /// <summary>
        /// Puts the Serial label on a random grid row from 0 to 15 and switches it between columns
        /// 5 and 0 on each call.
        /// </summary>
        public void setserial()
        {
            Random rnd = new Random();
            int rndInt = rnd.Next(0, 16);
            Serial.SetValue(Grid.RowProperty, rndInt);
            if (serialSide == "left")
            {
                Serial.SetValue(Grid.ColumnProperty, 0);
                serialSide = "right";
            }
            else
            {
                Serial.SetValue(Grid.ColumnProperty, 5);
                serialSide = "left";
            }
        }

        public void SerialContent(string text)
        {
            Serial.Text = "";
        }

        public void setError(string e)
        {
            error = e;
        }

        public void setDuration(double e)
        {
            duration = e;
        }
        public void setNumOfPoints(int no)
        {
            NumOfPoints = no;
        }

        public void setCurrentPoint(int cp)
        {
            CurrentPoint = cp;
        }

        public void Pause()
        {
            Player.MediaPlayer.Pause();
        }
        public void StopPlayback()
        {
            Player.MediaPlayer.Stop();
        }
        /// <summary>
        /// Plays one part from the stream starting at time seconds, converted to ms, then waits in
        /// a loop until LibVLC lists the media's tracks so the frame size can be read for the
        /// watermark.
        /// </summary>
        public void PlayVideo(MemoryStream input, int time)
        {
            using (var media = new Media(libVLC, new StreamMediaInput(input)))
            {
                Player.MediaPlayer.Play(media);
                Player.MediaPlayer.Time = time * 1000;
                play.IsEnabled = true;
                while (media.Tracks.Length == 0)
                {

                }
                // Takes the first video track's size; if no video track is listed, the previous
                // static size stays.
                foreach (MediaTrack mediaTrack in media.Tracks)
                {
                    if (mediaTrack.TrackType == TrackType.Video)
                    {
                        movieWidth = (int)mediaTrack.Data.Video.Width;
                        movieHeight = (int)mediaTrack.Data.Video.Height;
                        break;
                    }
                }
                // If the first video track reports no width, 800x600 is used, which keeps the
                // marquee bounds above valid.
                if (movieWidth == 0)
                {
                    movieWidth = 800;
                    movieHeight = 600;
                }
                marquee();
            }
        }

        /// <summary>
        /// Starts a 1 s tick that runs until focus is lost, the page closes or crashtime is set. A
        /// temptime above 0 is applied once, as a seek, on the first tick outside a drag. The
        /// slider maximum is the duration in whole seconds: 3725.8 s gives 1:02:05, so 3725.
        /// </summary>
        public void timerplay(double temptime)
        {
            System.TimeSpan currentduration = System.TimeSpan.FromSeconds(duration);
            seekbar.Maximum = currentduration.Hours * 60 * 60 + currentduration.Minutes * 60 + currentduration.Seconds;
            string durationstr = String.Format("{0:D2}:{1:D2}:{2:D2}", currentduration.Hours, currentduration.Minutes, currentduration.Seconds);
            Device.StartTimer(new TimeSpan(0, 0, 0, 0, 1000), () =>
            {
                if (temptime > 0 && timebardrag)
                {
                    seekbar.Value = temptime;
                    SeekToSeekbar();
                    temptime = 0;
                }
                // Returning false ends this Device.StartTimer loop, so losing focus, or the page
                // going, stops both playback and the tick.
                if (!focus || closed)
                {
                    StopPlayback();
                    return false;
                }
                focus = true;
                MainActivity.resumed = false;
                if (crashtime)
                {
                    return false;
                }
                // On first use the slider, the stored time and the session all go back to the
                // start, and clearing the flag makes this run once.
                if (NullForm.firstuse)
                {
                    seekbar.Value = 0;
                    timetemp = 0;
                    NullForm.firstuse = false;
                    play.Source = ImageSource.FromResource("ObleTra.Droid.img.video-play-button.png", typeof(ResourceMarker).GetTypeInfo().Assembly);
                    SecureVideoSession.SeekTo(0, 0);
                }
                // The error is copied and cleared before the alert, so later ticks don't show it
                // again while the alert is awaited.
                if (error != null)
                {
                    String copy = error;
                    error = null;
                    Player.MediaPlayer.Stop();
                    showAlert(copy);
                }
                // Before the end the label shows position over length; part 2 at 15 s gives
                // 00:02:15.
                if (CurrentPoint != NumOfPoints)
                {
                    System.TimeSpan currenttime = System.TimeSpan.FromSeconds(CurrentPoint * 60 + (int)(Player.MediaPlayer.Time / 1000));
                    if (timebardrag)
                    {
                        Time.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", currenttime.Hours, currenttime.Minutes, currenttime.Seconds) + " - " + durationstr;
                    }
                }
                else
                {
                    // CurrentPoint equal to NumOfPoints means the whole video has played: the
                    // label shows the full length, the icon goes back to play, playback stops and
                    // the slider resets.
                    if (timebardrag)
                    {
                        Time.Text = durationstr + " - " + durationstr;
                    }
                    play.Source = ImageSource.FromResource("ObleTra.Droid.img.play.png", typeof(ResourceMarker).GetTypeInfo().Assembly);
                    Player.MediaPlayer.Stop();
                    seekbar.Value = 0;
                }
                // setserial runs on every 61st tick, about once a minute.
                timer++;
                if (timer > 60)
                {
                    setserial();
                    timer = 0;
                }
                // Reaching the maximum wraps both the slider and the session back to the start.
                if (seekbar.Value >= seekbar.Maximum)
                {
                    seekbar.Value = 0;
                    SecureVideoSession.SeekTo(0, 0);
                }



                if (Player.MediaPlayer.IsPlaying)
                {
                    // A slider within 2 s of the previous tick's value counts as normal playback,
                    // and it follows the player time. A larger jump means the user moved it, so
                    // SeekToSeekbar() seeks there.
                    if (seekbar.Value == timetemp || seekbar.Value == timetemp + 1 || seekbar.Value == timetemp - 1 || seekbar.Value == timetemp + 2 || seekbar.Value == timetemp - 2)
                    {
                        if (Player.MediaPlayer.Time > 0)
                        {
                            // Part 3 at 42.5 s gives 3 * 60 + 42 = 222, since the integer division
                            // drops the fraction.
                            int calcVal = CurrentPoint * 60 + ((int)Player.MediaPlayer.Time / 1000);
                            if (calcVal > 0 && calcVal < seekbar.Maximum && timebardrag)
                            {
                                seekbar.Value = calcVal;
                            }
                        }
                    }
                    else
                    {
                        SeekToSeekbar();
                    }

                    // Stored after either branch, so the next tick compares against this value.
                    timetemp = seekbar.Value;
                }
                seekbarchange = false;
                return true;
            });
        }

        /// <summary>
        /// Stops playback, waits for the user to close the alert, then removes the app's folder on
        /// external storage, ignoring any error, and ends its own process.
        /// </summary>
        private async void showAlert(string message)
        {
            Player.MediaPlayer.Pause();
            Player.MediaPlayer.Stop();
            await this.DisplayAlert("Alert", message, "Ok");
            try
            {
                if (Directory.Exists("/storage/emulated/0/ObleTra/App"))
                {
                    Directory.Delete("/storage/emulated/0/ObleTra/App",true);
                }
            }
            catch
            {

            }
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        /// <summary>
        /// Raised by LibVLC as a part plays; at 59.85 s the part counts as done, so a following
        /// part starts at offset 0, and after the last part the session seeks back to the start.
        /// </summary>
        private void PlaybackTimeChanged(object sender,EventArgs e)
        {
            if(Player.MediaPlayer.Time >= 59850)
            {
                if(CurrentPoint < NumOfPoints -1)
                {
                    SecureVideoSession.StartPlayback(0);
                }
                else
                {
                    SecureVideoSession.SeekTo(0, 0);
                }
            }
        }

        /// <summary>
        /// Also moves on to the next part, but skips StartPlayback once when timebarchange was set
        /// and fileType is "On"; the flag clears either way. After the last part the slider and
        /// session go back to the start.
        /// </summary>
        private void Media_Ended(object sender, EventArgs e)
        {
            if(CurrentPoint < NumOfPoints - 1)
            {
                if(!timebarchange || SecureVideoSession.fileType != "On")
                {
                    SecureVideoSession.StartPlayback(0);
                }
                timebarchange = false;
            }
            else
            {
                // This runs on libVLC's thread; the slider is the main thread's.
                Device.BeginInvokeOnMainThread(() => seekbar.Value = 0);
                SecureVideoSession.SeekTo(0, 0);
            }

        }

        /// <summary>
        /// Toggles playback; play.png is shown while paused and video-play-button.png while
        /// playing.
        /// </summary>
        private void play_Clicked(object sender, EventArgs e)
        {
            if (Player.MediaPlayer.IsPlaying)
            {
                play.Source = ImageSource.FromResource("ObleTra.Droid.img.play.png", typeof(ResourceMarker).GetTypeInfo().Assembly);
                Player.MediaPlayer.Pause();
            }
            else
            {
                play.Source = ImageSource.FromResource("ObleTra.Droid.img.video-play-button.png", typeof(ResourceMarker).GetTypeInfo().Assembly);
                Player.MediaPlayer.Play();
            }
        }

        /// <summary>
        /// Lowers the rate by 0.25 but not below 0.25: 0.5 becomes 0.25, and 0.25 stays.
        /// </summary>
        private void prev_Clicked(object sender, EventArgs e)
        {
            if (Player.MediaPlayer.Rate > 0.25)
            {
                Player.MediaPlayer.SetRate(Player.MediaPlayer.Rate - 0.25f);
            }
            changetitle();
        }

        /// <summary>
        /// Keeps the title up to and including its last space and appends the rate, so "...Speed =
        /// 1x" at rate 1.25 becomes "...Speed =   1.25x"; the title must already be set, as
        /// ChangeTitle does.
        /// </summary>
        void changetitle()
        {
            this.Title = this.Title.Substring(0, (this.Title.LastIndexOf(' ') + 1)) + Player.MediaPlayer.Rate.ToString()+ "x";
        }

        private void normal_Clicked(object sender, EventArgs e)
        {
            Player.MediaPlayer.SetRate(1);
            changetitle();
        }

        /// <summary>
        /// Raises the rate by 0.25 while it is below 4, so steps from 1 stop at 4.
        /// </summary>
        private void next_Clicked(object sender, EventArgs e)
        {
            if (Player.MediaPlayer.Rate < 4)
            {
                Player.MediaPlayer.SetRate(Player.MediaPlayer.Rate + 0.25f);
            }
            changetitle();
        }

        /// <summary>
        /// Ticks resume; while playing, the next tick sees the slider more than 2 s from timetemp
        /// and seeks there.
        /// </summary>
        private void seekbar_DragCompleted(object sender, EventArgs e)
        {
            timebardrag = true;
        }

        /// <summary>
        /// During a drag the label follows the thumb, showing the dragged position over the length,
        /// since ticks leave it alone.
        /// </summary>
        private void seekbar_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (!timebardrag)
            {
                System.TimeSpan currentduration = System.TimeSpan.FromSeconds((int)seekbar.Value);
                System.TimeSpan duration = System.TimeSpan.FromSeconds(this.duration);
                string durationstr = String.Format("{0:D2}:{1:D2}:{2:D2}", duration.Hours, duration.Minutes, duration.Seconds);
                Time.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", currentduration.Hours, currentduration.Minutes, currentduration.Seconds) + "  -  " + durationstr;
            }

        }

        private void seekbar_DragStarted(object sender, EventArgs e)
        {
            timebardrag = false;
        }

        /// <summary>
        /// Splits the slider seconds into a part and an offset: 135 gives part 2 at 15 s. For
        /// RowsForm files it first asks for a download range and, when connected, waits in a loop
        /// until pointReady. The part is then compared with GetPageIndex(): two below it moves only
        /// the player time, one below it calls StartPlayback(point), and any other part goes
        /// through SeekTo.
        /// </summary>
        void SeekToSeekbar()
        {
            if (timebardrag)
            {
                if (SecureVideoSession.fileType == "RowsForm")
                {
                    SecureVideoSession.DownloadRange(SecureVideoSession.filePath, 0, 1);
                    if (SecureVideoSession.connection)
                    {
                        while (!SecureVideoSession.pointReady)
                        {

                        }
                    }
                    timebarchange = true;
                }
                play.Source = ImageSource.FromResource("ObleTra.Droid.img.video-play-button.png", typeof(ResourceMarker).GetTypeInfo().Assembly);
                play.IsEnabled = true;
                point = ((int)seekbar.Value) % 60;
                CurrentPoint = ((int)seekbar.Value) / 60;
                seekbarchange = true;
                if (CurrentPoint == SecureVideoSession.GetPageIndex() - 2)
                {
                    Player.MediaPlayer.Time = point * 1000;
                }
                else
                {
                    if (CurrentPoint == SecureVideoSession.GetPageIndex() - 1)
                    {
                        SecureVideoSession.StartPlayback(point);
                    }
                    else
                    {
                        SecureVideoSession.SeekTo(CurrentPoint, point);
                    }
                }
            }
        }
        public void StartSerialTimer()
        {
            // A 200 ms tick moves the watermark one pixel per axis, and only while playing. Each
            // part played calls this, and the one timer serves them all.
            if (!marqueeTimer)
            {
                marqueeTimer = true;
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 200), SerialTimer);
            }
        }
    }
}

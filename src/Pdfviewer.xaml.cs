/*
 * Shows a PDF in a viewer page while a label with serial text drifts over it and bounces between
 * screen margins. The constructor hands the page to SecureVideoSession.OpenPdf, centres the label
 * and starts a timer that moves it. The closed flag, set when the page disappears, is the only
 * thing that stops that timer. ShowError ends the whole app process once the user dismisses the
 * alert.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfPdfViewer.XForms;
using Syncfusion.Licensing;
using Xamarin.Essentials;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using App.Security;



namespace ObleTra.Droid
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pdfviewer : ContentPage
    {
        /// <summary>
        /// Each direction is +1 or -1 and is flipped by the timer when the label reaches a margin.
        /// </summary>
        int xdirection = 1;
        int ydirection = 1;
        bool closed = false;
        public Pdfviewer()
        {
            SyncfusionLicenseProvider.RegisterLicense("MTQ5MzUwQDMyMzAyZTMxMmUzMExQYzdnaTBRSG1yaFJQOHZDREFJWm0zREpKcWM0cWVLanpzTWJjU2s4OUU9");
            InitializeComponent();
            Serial.TranslationY = 20;
            Serial.TranslationX = 20;
            SecureVideoSession.OpenPdf(this);
            MainActivity.form = "Pdfviewer";
            Serial.Text = SecureVideoSession.serialContent;
            // Pixels divided by density gives device-independent units, e.g. 1080 px at density 3
            // is 360, halved to 180. This replaces the 20 set above.
            Serial.TranslationX = Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density) / 2;
            Serial.TranslationY = Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density) / 2;
            StartSerialTimer();

        }

        public void StartSerialTimer()
        {
            // This 100 ms timer repeats until the page goes. The label moves one unit per tick on
            // each axis, so about 10 units a second.
            Device.StartTimer(new TimeSpan(0, 0, 0, 0, 100), () =>
            {
                // The label stays between 20 and width minus 80 on X, and between 50 and height
                // minus 140 on Y. Checking the direction too makes each flip happen once rather
                // than on every tick past the margin. For example, at width 360 it turns back at
                // 280.
                if (Serial.TranslationX >= Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density) - 80 && xdirection == 1)
                {
                    xdirection = -1;
                }
                if (Serial.TranslationX <= 20 && xdirection == -1)
                {
                    xdirection = 1;
                }
                if (Serial.TranslationY >= Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density) - 140 && ydirection == 1)
                {
                    ydirection = -1;
                }
                if (Serial.TranslationY <= 50 && ydirection == -1)
                {
                    ydirection = 1;
                }
                Serial.TranslationX = Serial.TranslationX + xdirection;
                Serial.TranslationY = Serial.TranslationY + ydirection;
                // Returning false tells Device.StartTimer to stop repeating.
                return !closed;
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The page goes when another takes its place, and is not shown again.
            closed = true;
        }

        public async void ShowError(string message)
        {
            await DisplayAlert("Error", message, "OK");
            // Any failure while deleting the temp folder is ignored, so the process is still
            // killed.
            try
            {
                if (Directory.Exists("/data/data/com.xed.obletra/.temp"))
                {
                    Directory.Delete("/data/data/com.xed.obletra/.temp", true);
                }
            }
            catch { }
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }
        /// <summary>
        /// Loads the stream and hides the annotation-edit and comments toolbar buttons.
        /// </summary>
        public void PlayPdf(MemoryStream ms)
        {
            Sfpdf.LoadDocument(ms);
            Sfpdf.Toolbar.SetToolbarItemVisibility("AnnotationEditButton", false);
            Sfpdf.Toolbar.SetToolbarItemVisibility("CommentsButton", false);
        }
        public void ChangeTitle(string title)
        {
            this.Title = title;
        }
    }
}

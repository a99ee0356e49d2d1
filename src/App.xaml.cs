using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App.Security;

namespace ObleTra.Droid
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Xamarin.Forms.Application
    {
        public App()
        {
            InitializeComponent();
            // Shows the waiting screen until a file is loaded.
            MainPage = new NullForm();
        }

        protected override void OnStart()
        {
            // Session and player state is reset only when a file was handed in; a plain launch
            // keeps the waiting screen and leaves that state as it is.
            if (MainActivity.filepath != null)
            {
                SecureVideoSession.serialContent = "";
                SecureVideoSession.SetSerialBuffer("");
                SecureVideoSession.SetDeviceId("");
                SecureVideoSession.SetSerialKey("");
                SecureVideoSession.hasSerial = false;
                SecureVideoSession.serialDone = false;
                SecureVideoSession.hasChecked = false;
                SecureVideoSession.SetPageIndex(0);
                NullForm.result = null;
                NullForm.firstuse = true;
                PlayerForm.crashtime = false;
                // The reset runs first, so the file is loaded against an empty serial, device id
                // and page 0, with no earlier check result carried over.
                LoadAndroidArgsAsync();
            }
        }
        private async void LoadAndroidArgsAsync()
        {
            if (MainActivity.filepath != null)
            {
                SecureVideoSession.LoadFile(MainActivity.filepath);
            }
        }
        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}

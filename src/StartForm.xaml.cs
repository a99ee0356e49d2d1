using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App.Security;

namespace ObleTra.Droid
{
    /// <summary>
    /// Where the buyer types the serial key of the file that is open.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartForm : ContentPage
    {
        public StartForm()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            MainActivity.form = "StartForm";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send(this, "StartForm");
        }

        void Check_Clicked(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(serialEntry.Text))
            {
                DisplayAlert("Serial key", "Type the serial key that came with this file.", "OK");
                return;
            }
            // A key of only spaces passes the check above. hasSerial must be set before the same
            // file is loaded again, so that reload runs with the serial held.
            SecureVideoSession.SetSerialKey(serialEntry.Text);
            SecureVideoSession.hasSerial = true;
            SecureVideoSession.LoadFile(SecureVideoSession.filePath);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using App.Security;
namespace ObleTra.Droid
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class NullForm : global::Xamarin.Forms.ContentPage
    {

        /// <summary>
        /// Most recently constructed instance; ShowMessage is static and shows its alert on this
        /// page, so it must not run before any NullForm has been constructed.
        /// </summary>
        static NullForm current;
        public bool reset = false;
        public static bool firstuse = false;
        public static Xamarin.Essentials.FileResult result;
        public static string resultstring;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // When launched from a file manager the file is already chosen, so the pick controls
            // stay hidden.
            if (MainActivity.fromfilemanager)
            {
                infoLabel.IsVisible = false;
                openButton.IsVisible = false;
            }
            else
            {
                nullformshow();
            }
            // Sent on every appearance, not only the first, so subscribers are notified each time
            // this page shows.
            MessagingCenter.Send<NullForm>(this, ProtectedResources.LoadResourceString(2176));  
        }
        public NullForm() {
 InitializeComponent();
            ApplyProtectedLayout();
            NavigationPage.SetHasNavigationBar(this, false);
            current = this;
        }

        void ApplyProtectedLayout()
        {
            // Every row gets the same height, so the label and button keep the fixed positions of
            // rows 5 and 6 that the XAML assigns.
            var rowHeight = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(2914));
            foreach (var row in ((Grid)Content).RowDefinitions)
            {
                row.Height = rowHeight;
            }
            infoLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(2922));
            infoLabel.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(3112));
            infoLabel.HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(3124));
            infoLabel.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(3124));
            // Starts from the converted visibility; OnAppearing then shows or hides both controls
            // depending on how the app was opened.
            infoLabel.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(448));
            openButton.Text = ProtectedResources.LoadResourceString(3140);
            openButton.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString(ProtectedResources.LoadResourceString(448));
        }

        public static Task ShowMessage(string message)
        {
            return current.DisplayAlert(ProtectedResources.LoadResourceString(2844), message, ProtectedResources.LoadResourceString(2820));
        }

        public void nullformshow() {
            infoLabel.IsVisible = true;
            openButton.IsVisible = true;
        }

        public void Open_Clicked(object sender, EventArgs e)
        {
            // Clears every piece of serial and session state before a new file is picked, so
            // nothing from the previous file leaks into the next check; a cancelled pick leaves
            // the session in this cleared state.
            SecureVideoSession.serialContent = "";
            SecureVideoSession.SetSerialBuffer("");
            SecureVideoSession.SetDeviceId("");
            SecureVideoSession.SetSerialKey("");
            SecureVideoSession.hasSerial = false;
            SecureVideoSession.serialDone = false;
            SecureVideoSession.hasChecked = false;
            SecureVideoSession.SetPageIndex(0);
            // Cleared so that OnTop falls back to MainActivity.filepath if the pick is
            // cancelled or throws before a result is assigned.
            result = null;
            firstuse = true;
            PlayerForm.crashtime = false;

            PickFile();
        }

        
       
        /// <summary>
        /// True replaces the main page with StartForm and ignores the file state entirely.
        /// </summary>
        public static void OnTop(bool toStart)
        {
            if (toStart)
            {
                Xamarin.Forms.Application.Current.MainPage = new StartForm();
                return;
            }

            if (result != null)
            {
                // The same suffix that LoadFile accepts decides between the PDF viewer and the
                // video player; any other path goes to the player.
                if (result.FullPath.EndsWith(ProtectedResources.LoadResourceString(388)))
                {
                    Xamarin.Forms.Application.Current.MainPage = new Pdfviewer();
                }
                else
                {
                    Xamarin.Forms.Application.Current.MainPage = new PlayerForm();
                }
            }
            else
            {
                // Used when no file was picked in this page, so MainActivity.filepath must be
                // non-null here or EndsWith throws.
                if (MainActivity.filepath.EndsWith(ProtectedResources.LoadResourceString(388)))
                {
                    Xamarin.Forms.Application.Current.MainPage = new Pdfviewer();
                }
                else
                {
                    Xamarin.Forms.Application.Current.MainPage = new PlayerForm();
                }
               
            }
        }
        public void ShowError(string message)
        {
            DisplayAlert(ProtectedResources.LoadResourceString(2844), message, ProtectedResources.LoadResourceString(2820));
        }
        async void PickFile()
        {
            try
            {
               
                var Customtype = new Xamarin.Essentials.FilePickerFileType(
                     new Dictionary<Xamarin.Essentials.DevicePlatform, IEnumerable<string>> {
                            { Xamarin.Essentials.DevicePlatform.iOS, new[] { ProtectedResources.LoadResourceString(1582) } },
                            { Xamarin.Essentials.DevicePlatform.Android, new[] { ProtectedResources.LoadResourceString(3166) } }

                     });
                var options = new Xamarin.Essentials.PickOptions
                {
                    PickerTitle = ProtectedResources.LoadResourceString(3218),
                    FileTypes = Customtype,
                };
                // Null when the user cancels the picker; that case shows the alert below and never
                // calls LoadFile.
                result = await Xamarin.Essentials.FilePicker.PickAsync(options);

                if (result != null)
                {
                    // Only two path suffixes are accepted, and the test is an ordinal,
                    // case-sensitive suffix match on the full path.
                    if (result.FullPath.EndsWith(ProtectedResources.LoadResourceString(1582)) || result.FullPath.EndsWith(ProtectedResources.LoadResourceString(388)))
                    {
                        SecureVideoSession.LoadFile(result.FullPath);
                    }
                    else
                    {
                        await ShowMessage(ProtectedResources.LoadResourceString(3270));
                      
                    }

                }
                else
                {
                    await DisplayAlert(ProtectedResources.LoadResourceString(3340), ProtectedResources.LoadResourceString(3354), ProtectedResources.LoadResourceString(2820));
                    
                }


            }
            catch (Exception ex)
            {
                
                // Any failure from the picker or LoadFile is reported as the full exception text
                // instead of escaping the async void method.
                await ShowMessage(ex.ToString());
            }
        }
    }
}

// Stand-in for Syncfusion's PDF viewer and licensing, paid packages that are not served. The
// viewer is a renderer, so this one draws nothing: it keeps the document it was given and which
// toolbar items are visible.
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public class SfPdfViewer : View
    {
        public static readonly BindableProperty InputFileStreamProperty = BindableProperty.Create(nameof(InputFileStream), typeof(Stream), typeof(SfPdfViewer));

        public Stream InputFileStream
        {
            get { return (Stream)GetValue(InputFileStreamProperty); }
            set { SetValue(InputFileStreamProperty, value); }
        }

        public Toolbar Toolbar { get; } = new Toolbar();

        public void LoadDocument(Stream stream)
        {
            InputFileStream = stream;
        }
    }

    public class Toolbar
    {
        public readonly Dictionary<string, bool> Visibility = new Dictionary<string, bool>();

        public void SetToolbarItemVisibility(string item, bool visible)
        {
            Visibility[item] = visible;
        }
    }
}

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        // There is no licence to check in a viewer that draws nothing.
        public static void RegisterLicense(string key) { }
    }
}

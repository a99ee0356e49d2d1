// Stand-in for LibVLCSharp.Forms, which NuGet does not serve for this framework: a Xamarin.Forms
// view that holds the real LibVLCSharp MediaPlayer. With no renderer to hand it a surface,
// libVLC shows the video in a window of its own.
using LibVLCSharp.Shared;
using Xamarin.Forms;

namespace LibVLCSharp.Forms.Shared
{
    public class MediaPlayerElement : ContentView
    {
        public MediaPlayer MediaPlayer { get; set; }

        public View PlaybackControls { get; } = new ContentView();
    }

    public static class LibVLCSharpFormsRenderer
    {
        // There are no renderers to register.
        public static void Init() { }
    }
}

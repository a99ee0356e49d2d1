/*
 * A XAML markup extension that turns its Source text into an image read from a resource embedded
 * in the assembly holding this class.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App.Security
{
    [ContentProperty(nameof(Source))]
    class ResourceMarker : IMarkupExtension
    {
        public string Source { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromResource(Source, typeof(ResourceMarker).GetTypeInfo().Assembly);
        }
    }
}

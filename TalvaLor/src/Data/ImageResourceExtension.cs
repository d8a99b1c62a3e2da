/*
 * XAML markup extension that loads an embedded-resource image named by ResourceId, returning null
 * instead of an image source when the id is blank or whitespace.
 */
using System;
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Data
{
    public class ImageResourceExtension : IMarkupExtension
    {
        public string ResourceId { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrWhiteSpace(ResourceId))
            {
                return null;
            }

            return ImageSource.FromResource(ResourceId, default(Assembly));
        }
    }
}

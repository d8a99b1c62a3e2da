// Stand-in for FFImageLoading.Forms (CachedImage, ImageSourceConverter): CachedImage is a Xamarin.Forms Image
// holding the loading options the app sets; a circle transformation crops it round.
using System;
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty RetryCountProperty =
            BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty BitmapOptimizationsProperty =
            BindableProperty.Create(nameof(BitmapOptimizations), typeof(bool), typeof(CachedImage), true);

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LoadingPlaceholder
        {
            get { return (ImageSource)GetValue(LoadingPlaceholderProperty); }
            set { SetValue(LoadingPlaceholderProperty, value); }
        }

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource ErrorPlaceholder
        {
            get { return (ImageSource)GetValue(ErrorPlaceholderProperty); }
            set { SetValue(ErrorPlaceholderProperty, value); }
        }

        public int RetryCount
        {
            get { return (int)GetValue(RetryCountProperty); }
            set { SetValue(RetryCountProperty, value); }
        }

        public int RetryDelay { get; set; } = 250;

        public bool DownsampleToViewSize
        {
            get { return (bool)GetValue(DownsampleToViewSizeProperty); }
            set { SetValue(DownsampleToViewSizeProperty, value); }
        }

        public bool BitmapOptimizations
        {
            get { return (bool)GetValue(BitmapOptimizationsProperty); }
            set { SetValue(BitmapOptimizationsProperty, value); }
        }

        public TimeSpan? CacheDuration { get; set; }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();

        /// <summary>
        /// This stub only stores the placeholders, retry settings and cache duration, and it
        /// honours a CircleTransformation alone, by clipping the view to the ellipse inscribed in
        /// its size once both sides are positive; FFImageLoading uses those settings while loading
        /// and crops the decoded bitmap itself.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0 && Transformations != null && Transformations.Exists(t => t.Key == "CircleTransformation"))
            {
                var radius = Math.Min(width, height) / 2;
                Clip = new Xamarin.Forms.Shapes.EllipseGeometry(new Point(width / 2, height / 2), radius, radius);
            }
        }
    }

    // Reads "name.png" as a file and "http://…" as a URI.
    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            Uri uri;
            if (Uri.TryCreate(value, UriKind.Absolute, out uri) && uri.Scheme != "file")
                return ImageSource.FromUri(uri);
            return ImageSource.FromFile(value);
        }
    }
}

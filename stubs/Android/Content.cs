// Stands in for Mono.Android's Context, Resources and DisplayMetrics (Android.Content, Android.Content.Res,
// Android.Util), Build.VERSION (Android.OS) and the Android.Graphics namespace: a screen density that the
// host chooses and an API level.
namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public Context(float density = 1f)
        {
            Resources = new global::Android.Content.Res.Resources(new global::Android.Util.DisplayMetrics { Density = density });
        }

        public global::Android.Content.Res.Resources Resources { get; }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Resources(global::Android.Util.DisplayMetrics metrics)
        {
            DisplayMetrics = metrics;
        }

        public global::Android.Util.DisplayMetrics DisplayMetrics { get; }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
    }
}

namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            // Read-only on a device; settable here so a host can choose the API level.
            public static string Sdk { get; set; } = "30";
        }
    }
}

namespace Android.Graphics
{
    // AnimationExtension imports this namespace without using a type from it.
    internal sealed class NamespaceOnly
    {
    }
}

// Stand-in for Plugin.Toasts (Toasts.Forms.Plugin): IToastNotificator, registered with DependencyService, shows
// a notification as a toast through the current page's own dialogs (via the UserDialogs stand-in).
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Dependency(typeof(Plugin.Toasts.ToastNotificator))]

namespace Plugin.Toasts
{
    public class WindowsOptions
    {
        public string LogoUri { get; set; }
    }

    public class AndroidOptions
    {
        public string HexColor { get; set; }

        public bool ForceOpenAppOnNotificationTap { get; set; }
    }

    public class NotificationOptions
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public bool IsClickable { get; set; }

        public bool ClearFromHistory { get; set; }

        public bool AllowTapInNotificationCenter { get; set; }

        public WindowsOptions WindowsOptions { get; set; }

        public AndroidOptions AndroidOptions { get; set; }
    }

    public interface IToastNotificator
    {
        Task Notify(NotificationOptions options);
    }

    public class ToastNotificator : IToastNotificator
    {
        public Task Notify(NotificationOptions options)
        {
            // Only Title and Description reach the screen, as one in-app toast; the other options
            // are ignored, whereas the real plugin posts a platform notification built from them.
            var text = string.IsNullOrEmpty(options.Title) ? options.Description : options.Title + ": " + options.Description;
            Acr.UserDialogs.UserDialogs.Instance.Toast(text);
            return Task.CompletedTask;
        }
    }
}

namespace Toasts.Forms.Plugin
{
    internal static class Placeholder
    {
    }
}

namespace Toasts.Forms.Plugin.Abstractions
{
    internal static class Placeholder
    {
    }
}

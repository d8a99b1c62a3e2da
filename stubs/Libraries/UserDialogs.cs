// Stand-in for Acr.UserDialogs (UserDialogs.Instance): alerts, toasts, the date prompt and the loading overlay
// go through the current page's own dialogs (DisplayAlert, DisplayPromptAsync, IsBusy), so the host shows them
// as it shows any page's. The current page is Application.Current.MainPage's top modal or navigation page.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Acr.UserDialogs
{
    public enum ToastPosition
    {
        Top,
        Bottom
    }

    public enum MaskType
    {
        None,
        Clear,
        Black,
        Gradient
    }

    public class AlertConfig
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; } = "OK";
    }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(3);

        public ToastPosition Position { get; set; }
    }

    public class DatePromptConfig
    {
        public string Title { get; set; }

        public DateTime? SelectedDate { get; set; }

        public DateTime? MinimumDate { get; set; }

        public bool IsCancellable { get; set; } = true;

        public Action<DatePromptResult> OnAction { get; set; }
    }

    public class DatePromptResult
    {
        public DatePromptResult(bool ok, DateTime selectedDate)
        {
            Ok = ok;
            SelectedDate = selectedDate;
        }

        public bool Ok { get; }

        public DateTime SelectedDate { get; }
    }

    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string okText = null);

        void Alert(AlertConfig config);

        void Toast(string title, TimeSpan? dismissTimer = null);

        void Toast(ToastConfig config);

        void ShowLoading(string title = null, MaskType? maskType = null);

        void HideLoading();

        void DatePrompt(DatePromptConfig config);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new PageDialogs();
    }

    // The dialogs, shown on the page on top when they are called. A dialog asked for while there is no page
    // yet waits and is shown with the next one.
    internal class PageDialogs : IUserDialogs
    {
        private readonly List<Action<Page>> waiting = new List<Action<Page>>();
        private Page busyPage;

        public void Alert(string message, string title = null, string okText = null)
        {
            OnPage(page => page.DisplayAlert(title, message, okText ?? "OK"));
        }

        public void Alert(AlertConfig config)
        {
            Alert(config.Message, config.Title, config.OkText);
        }

        public void Toast(string title, TimeSpan? dismissTimer = null)
        {
            Toast(new ToastConfig(title) { Duration = dismissTimer ?? TimeSpan.FromSeconds(3) });
        }

        // A toast is an alert that closes by itself once its Duration is over.
        public void Toast(ToastConfig config)
        {
            OnPage(page =>
            {
                var alert = new AlertArguments(null, config.Message, null, "OK");
                MessagingCenter.Send(page, Page.AlertSignalName, alert);
                Later(config.Duration, () => alert.SetResult(false));
            });
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            OnPage(page =>
            {
                if (busyPage != null && busyPage != page)
                    busyPage.IsBusy = false;
                busyPage = page;
                page.IsBusy = true;
            });
        }

        // One call clears the overlay, however many ShowLoading calls came before.
        public void HideLoading()
        {
            OnMainThread(() =>
            {
                if (busyPage != null)
                    busyPage.IsBusy = false;
                busyPage = null;
            });
        }

        // The date is asked as text (yyyy-MM-dd), starting at SelectedDate; a date before MinimumDate or one that
        // does not read as a date is refused (Ok false), as is Cancel.
        public void DatePrompt(DatePromptConfig config)
        {
            OnPage(async page =>
            {
                var start = config.SelectedDate ?? DateTime.Today;
                var answer = await page.DisplayPromptAsync(config.Title ?? "Date", "yyyy-MM-dd", "OK",
                    config.IsCancellable ? "Cancel" : null, initialValue: start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                var date = start;
                var read = answer != null
                    && DateTime.TryParseExact(answer.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                var ok = read && (config.MinimumDate == null || date >= config.MinimumDate.Value.Date);
                if (!ok)
                    date = start;
                config.OnAction?.Invoke(new DatePromptResult(ok, date));
            });
        }

        private void OnPage(Action<Page> show)
        {
            OnMainThread(() =>
            {
                var page = CurrentPage();
                if (page == null)
                {
                    waiting.Add(show);
                    return;
                }
                var earlier = waiting.ToArray();
                waiting.Clear();
                foreach (var action in earlier)
                    action(page);
                show(page);
            });
        }

        private static Page CurrentPage()
        {
            var page = Application.Current?.MainPage;
            if (page == null)
                return null;
            var modals = page.Navigation.ModalStack;
            if (modals.Count > 0)
                page = modals[modals.Count - 1];
            while (true)
            {
                if (page is NavigationPage navigation && navigation.CurrentPage != null)
                    page = navigation.CurrentPage;
                else if (page is FlyoutPage flyout && flyout.Detail != null)
                    page = flyout.Detail;
                else if (page is TabbedPage tabs && tabs.CurrentPage != null)
                    page = tabs.CurrentPage;
                else
                    return page;
            }
        }

        // Callers run on background threads too; without a UI loop (no platform set up) the call runs here.
        private static void OnMainThread(Action action)
        {
            if (Device.PlatformServices == null)
            {
                action();
                return;
            }
            Device.BeginInvokeOnMainThread(action);
        }

        private static void Later(TimeSpan delay, Action action)
        {
            if (Device.PlatformServices == null)
            {
                Task.Delay(delay).ContinueWith(t => action());
                return;
            }
            Device.StartTimer(delay, () =>
            {
                action();
                return false;
            });
        }
    }
}

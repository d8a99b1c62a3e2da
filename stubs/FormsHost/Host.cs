// Stands in for Android and Xamarin.Forms' Android platform as the app's host: sets up the platform,
// starts the app as MainActivity would, shows its pages and dialogs as text and takes the user's
// commands (tap, type, pick, date, toggle, refresh, back, answer, wait, sleep, resume, show, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TalvaLor.Database;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public sealed partial class Host : IDisposable
    {
        private readonly UiLoop _loop = new UiLoop();
        private readonly List<string> _events = new List<string>();
        private readonly List<object> _dialogs = new List<object>();
        private List<Page> _appeared = new List<Page>();
        private Screen _screen;

        /// <summary>How long a command may keep the app busy before its screen is drawn anyway.</summary>
        public TimeSpan Limit { get; set; } = TimeSpan.FromSeconds(15);

        public Application App { get; private set; }

        public bool Ended { get; private set; }

        /// <summary>The page in front (the last of the shown chain).</summary>
        public Page CurrentPage
        {
            get { return Screen.Chain(App).LastOrDefault(); }
        }

        /// <summary>The open alerts, action sheets and prompts, the newest last.</summary>
        public IReadOnlyList<object> Dialogs
        {
            get { return _dialogs; }
        }

        public Screen Screen
        {
            get { return _screen; }
        }

        /// <summary>
        /// Starts the app: args are empty, or "--notification SPORT GAMEID" (a push notification's
        /// launch). Returns the first screen.
        /// </summary>
        public string Start(params string[] args)
        {
            bool notification = false;
            string sport = "";
            string gameid = "";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--notification" && i + 2 < args.Length)
                {
                    notification = true;
                    sport = args[++i];
                    gameid = args[++i];
                }
                else
                {
                    throw new ArgumentException("usage: FormsHost [--notification SPORT GAMEID]");
                }
            }

            HttpWatch.Begin();
            _loop.Crashed = e =>
            {
                // On Android an exception on the UI thread stops the app; here the screen names it
                // and the log holds it whole, and the app goes on.
                Exception inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Say("crash: " + inner.GetType().Name + ": " + inner.Message);
                Console.Error.WriteLine(inner);
            };
            Device.PlatformServices = new HostPlatformServices(_loop, Say, Path.Combine(SQLiteDB.GetDataFolder(), "isolated"));
            // The host always reports a phone idiom, whereas Xamarin.Forms on an Android tablet
            // reports Tablet.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, a) => Open(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, a) => Open(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, a) => Open(a));

            _loop.Enqueue(() =>
            {
                HandTokenToDevice();
                App = CreateApp(notification, sport, gameid);
                App.SendStart();
            });
            return Settle(TimeSpan.Zero);
        }

        /// <summary>Runs one command line and returns the screen after it.</summary>
        public string Run(string command)
        {
            if (Ended)
            {
                return "(ended)\n";
            }
            command = (command ?? "").Trim();
            string verb = command.Split(' ')[0].ToLowerInvariant();
            string rest = command.Length > verb.Length ? command.Substring(verb.Length).Trim() : "";
            TimeSpan wait = TimeSpan.Zero;
            string error = null;
            try
            {
                switch (verb)
                {
                    case "":
                    case "show":
                        break;
                    case "wait":
                        wait = TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture));
                        break;
                    case "answer":
                        error = Answer(rest);
                        break;
                    case "back":
                        if (_background)
                        {
                            error = "the app is in the background: resume";
                            break;
                        }
                        _loop.Enqueue(Back);
                        break;
                    case "sleep":
                        if (!_background)
                        {
                            _loop.Enqueue(ToBackground);
                        }
                        break;
                    case "resume":
                        if (_background)
                        {
                            _background = false;
                            _loop.Enqueue(() => App?.SendResume());
                        }
                        break;
                    case "quit":
                        Ended = true;
                        _loop.Enqueue(() => App?.SendSleep());
                        break;
                    default:
                        error = _background ? "the app is in the background: resume"
                            : _dialogs.Count > 0 ? "a dialog is open: answer it" : Act(verb, rest);
                        break;
                }
            }
            catch (FormatException)
            {
                error = "bad value in: " + command;
            }
            if (error != null)
            {
                Say("? " + error);
            }
            return Settle(wait);
        }

        /// <summary>Runs the loop until the app is quiet, keeps Appearing/Disappearing in step and draws the screen.</summary>
        private string Settle(TimeSpan wait)
        {
            _loop.Run(wait, Limit);
            if (!Ended && App != null && !_background)
            {
                // Appearing and Disappearing are sent only here, after the loop has gone quiet,
                // for at most five rounds of page changes per command. The Android renderers
                // instead send them as each page is shown or hidden.
                for (int i = 0; i < 5 && Appear(Screen.Chain(App)); i++)
                {
                    _loop.Run(TimeSpan.Zero, Limit);
                }
            }
            // A dialog that closed by itself (a toast's timer) leaves the screen.
            _dialogs.RemoveAll(Closed);
            var text = new StringBuilder();
            lock (_events)
            {
                foreach (string line in _events)
                {
                    text.AppendLine(line);
                }
                _events.Clear();
            }
            foreach (object dialog in _dialogs.AsEnumerable().Reverse())
            {
                text.AppendLine(DescribeDialog(dialog));
            }
            _screen = Screen.Draw(App);
            text.Append(_background ? "(the app is in the background)\n" : _screen.Text);
            return text.ToString();
        }

        private bool _background;

        /// <summary>The app leaves the screen (home or back on the first page): its page disappears, then OnSleep.</summary>
        private void ToBackground()
        {
            _background = true;
            Appear(new List<Page>());
            App.SendSleep();
        }

        /// <summary>A page asked for an alert, action sheet or prompt: it opens on the UI thread.</summary>
        private void Open(object dialog)
        {
            _loop.Enqueue(() => _dialogs.Add(dialog));
        }

        /// <summary>Sends Disappearing to the pages no longer shown and Appearing to those shown, as the renderers do.</summary>
        private bool Appear(List<Page> chain)
        {
            bool changed = false;
            foreach (Page gone in _appeared.Where(p => !chain.Contains(p)).Reverse().ToList())
            {
                ((IPageController)gone).SendDisappearing();
                changed = true;
            }
            foreach (Page shown in chain.Where(p => !_appeared.Contains(p)))
            {
                // A page's renderer marks it as drawn, which lets its waiting alerts open.
                ((IVisualElementController)shown).IsPlatformEnabled = true;
                ((IPageController)shown).SendAppearing();
                changed = true;
            }
            _appeared = chain;
            return changed;
        }

        private string Act(string verb, string rest)
        {
            string target = rest.Split(' ')[0];
            string argument = rest.Length > target.Length ? rest.Substring(target.Length + 1) : "";
            ScreenItem item = Find(target);
            if (item == null)
            {
                return "no element " + target;
            }
            Element element = item.Element;
            switch (verb)
            {
                case "tap":
                    Action tap = _screen.TapOf(element);
                    if (tap == null)
                    {
                        return "nothing to tap at " + target;
                    }
                    _loop.Enqueue(tap);
                    return null;
                case "type":
                    return Type(element, argument);
                case "pick":
                    int index = int.Parse(argument, CultureInfo.InvariantCulture);
                    if (element is Picker picker)
                    {
                        _loop.Enqueue(() =>
                        {
                            // The picker's renderer focuses it while its dialog is open (Focused, then Unfocused).
                            var controller = (IElementController)picker;
                            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                            picker.SelectedIndex = index;
                            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                        });
                        return null;
                    }
                    return Set(element, "SelectedIndex", index);
                case "date":
                    DateTime date = DateTime.ParseExact(argument, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    if (element is DatePicker datepicker)
                    {
                        _loop.Enqueue(() => datepicker.Date = date);
                        return null;
                    }
                    return "not a date picker: " + target;
                case "toggle":
                    if (element is Switch sw)
                    {
                        _loop.Enqueue(() => sw.IsToggled = !sw.IsToggled);
                        return null;
                    }
                    return "not a switch: " + target;
                case "refresh":
                    if (element is ListView list && list.IsPullToRefreshEnabled)
                    {
                        _loop.Enqueue(() => ((IListViewController)list).SendRefreshing());
                        return null;
                    }
                    return "no pull to refresh at " + target;
                default:
                    return "unknown command " + verb;
            }
        }

        /// <summary>Typing into a text box; the keyboard's done key raises Completed (a search bar's, its search).</summary>
        private string Type(Element element, string text)
        {
            // The whole text is set in one step, so TextChanged fires once with the final text.
            // Typing on a device's keyboard changes the text one key at a time.
            switch (element)
            {
                case SearchBar search:
                    _loop.Enqueue(() =>
                    {
                        search.Text = text;
                        ((ISearchBarController)search).OnSearchButtonPressed();
                    });
                    return null;
                case Entry entry:
                    _loop.Enqueue(() =>
                    {
                        entry.Text = text;
                        ((IEntryController)entry).SendCompleted();
                    });
                    return null;
                case Editor editor:
                    _loop.Enqueue(() =>
                    {
                        editor.Text = text;
                        ((IEditorController)editor).SendCompleted();
                    });
                    return null;
                default:
                    return Set(element, "Text", text);
            }
        }

        /// <summary>A control from outside Xamarin.Forms that has the property a command sets.</summary>
        private string Set(Element element, string property, object value)
        {
            var info = element.GetType().GetProperty(property);
            if (info == null || !info.CanWrite || info.PropertyType != value.GetType())
            {
                return "no " + property + " on " + element.GetType().Name;
            }
            _loop.Enqueue(() => info.SetValue(element, value));
            return null;
        }

        private ScreenItem Find(string target)
        {
            if (_screen == null)
            {
                return null;
            }
            int number;
            if (int.TryParse(target, out number))
            {
                return number >= 1 && number <= _screen.Items.Count ? _screen.Items[number - 1] : null;
            }
            return _screen.Items.FirstOrDefault(i => i.Name == target)
                ?? _screen.Items.FirstOrDefault(i => string.Equals(i.Name, target, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The hardware back button: closes a dialog, else as MainActivity.OnBackPressed and the platform do.</summary>
        private void Back()
        {
            if (_dialogs.Count > 0)
            {
                Close(_dialogs[_dialogs.Count - 1], null);
                return;
            }
            Page leaf = CurrentPage;
            if (leaf == null || CustomBack(leaf))
            {
                return;
            }
            Page root = App.MainPage;
            if (root.Navigation.ModalStack.Count > 0)
            {
                Page modal = root.Navigation.ModalStack[root.Navigation.ModalStack.Count - 1];
                if (!modal.SendBackButtonPressed())
                {
                    root.Navigation.PopModalAsync();
                }
                return;
            }
            if (!root.SendBackButtonPressed())
            {
                // Back on the first page finishes the activity: the app goes to the background.
                Say("back: the app goes to the background");
                ToBackground();
            }
        }

        private string Answer(string text)
        {
            if (_dialogs.Count == 0)
            {
                return "no dialog is open";
            }
            object dialog = _dialogs[_dialogs.Count - 1];
            bool ok;
            switch (dialog)
            {
                case AlertArguments a:
                    ok = Same(text, a.Accept) || Same(text, a.Cancel);
                    break;
                case ActionSheetArguments s:
                    ok = Same(text, s.Cancel) || Same(text, s.Destruction) || (s.Buttons ?? Enumerable.Empty<string>()).Any(b => Same(text, b));
                    break;
                default:
                    ok = true;
                    break;
            }
            if (!ok)
            {
                return "no button " + Screen.Quote(text);
            }
            _loop.Enqueue(() => Close(dialog, text));
            return null;
        }

        /// <summary>Closes a dialog with the button given (null: dismissed by the back button).</summary>
        private void Close(object dialog, string text)
        {
            _dialogs.Remove(dialog);
            switch (dialog)
            {
                case AlertArguments a:
                    a.SetResult(text != null && a.Accept != null && Same(text, a.Accept));
                    break;
                case ActionSheetArguments s:
                    string button = text == null ? s.Cancel : new[] { s.Cancel, s.Destruction }.Concat(s.Buttons ?? Enumerable.Empty<string>()).First(b => Same(text, b));
                    s.SetResult(button);
                    break;
                case PromptArguments p:
                    p.SetResult(text == null || Same(text, p.Cancel) ? null : text);
                    break;
            }
        }

        private static bool Closed(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments a: return a.Result.Task.IsCompleted;
                case ActionSheetArguments s: return s.Result.Task.IsCompleted;
                case PromptArguments p: return p.Result.Task.IsCompleted;
                default: return false;
            }
        }

        private static bool Same(string a, string b)
        {
            return b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string DescribeDialog(object dialog)
        {
            switch (dialog)
            {
                case AlertArguments a:
                    return "[alert] " + Screen.Quote(a.Title) + " " + Screen.Quote(a.Message) + " buttons: "
                        + string.Join(" | ", new[] { a.Accept, a.Cancel }.Where(b => b != null).Select(Screen.Quote));
                case ActionSheetArguments s:
                    return "[sheet] " + Screen.Quote(s.Title) + " buttons: "
                        + string.Join(" | ", (s.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { s.Destruction, s.Cancel }).Where(b => b != null).Select(Screen.Quote));
                case PromptArguments p:
                    return "[prompt] " + Screen.Quote(p.Title) + " " + Screen.Quote(p.Message) + " (answer with the text, or " + Screen.Quote(p.Cancel) + ")";
                default:
                    return "[dialog]";
            }
        }

        private void Say(string line)
        {
            lock (_events)
            {
                _events.Add(line);
            }
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
        }
    }
}

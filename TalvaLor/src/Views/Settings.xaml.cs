/*
 * Shows and edits the stored app settings: silent mode, push notifications, language and time
 * zone. The constructor fills both pickers and then shows the values from the passed settings
 * record. Each switch change is written straight to the database through the shared
 * DatabaseManager. A language or time zone pick opens a confirmation popup instead, and the
 * pending code waits in popupLayout.StyleId until the accept or cancel button handles it.
 * Accepting saves the record and opens a new MainMenuPage.
 */
using System;
using System.Collections.Generic;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Settings : BackbuttonContentPage
    {
        /// <summary>
        /// Display names whose order must match the indexes used by setLanguagesIndexws and the
        /// name checks in OnPickerLanguageSelectedIndexChanged.
        /// </summary>
        public List<string> language_list;
        public List<string> timezones_list;
        /// <summary>
        /// Shared settings record; every handler changes this instance and then saves it whole with
        /// updateAppSettings.
        /// </summary>
        public Model.DBModel.AppSettings _appsetting;
        public Helpers.DatabaseManager _sqlmanager;
        /// <summary>
        /// True only while the constructor runs, and read by the notification handler so that the
        /// startup toggle does not contact the server.
        /// </summary>
        public bool _firsttimeloading;
        public Settings(Model.DBModel.AppSettings appsetting, Helpers.DatabaseManager sqlmanager)
        {
            InitializeComponent();
            _sqlmanager = sqlmanager;
            _appsetting = appsetting;
            _firsttimeloading = true;
            language_list = new List<string>();
            timezones_list = new List<string>();
            // The lists must be filled before they are bound to the pickers and before
            // GetStartupSettings sets indexes into them.
            setLanguages();
            setTimeZones();
            pickerlanguages.ItemsSource = this.language_list;
            pickertimezones.ItemsSource = this.timezones_list;
            // Setting picker indexes here raises their change handlers, but the index matches the
            // stored code, so no popup opens.
            GetStartupSettings();
            _firsttimeloading = false;
        }


        /// <summary>
        /// With a null record both switches stay off and neither picker gets a selection. Switches
        /// are only turned on here, so a stored 0 leaves the switch at its default.
        /// </summary>
        public void GetStartupSettings()
        {
            if(_appsetting != null)
            {
                if(_appsetting.SilentMode == 1)
                {
                    switch_silent_mode.IsToggled = true;
                }
                if(_appsetting.Notifications == 1)
                {
                    switch_push_notification.IsToggled = true;
                }

                setLanguagesIndexws();
                setTimeZonesIndexes();
            }
        }

        public void setLanguages()
        {
            language_list.Add("English");
            language_list.Add("Danish");
            language_list.Add("Turkish");
        }

        /// <summary>
        /// Maps a stored code to a picker index, for example "DK" to 1, which is "Danish". An
        /// unknown code leaves the current selection unchanged. The cancel handler also calls this
        /// to move the picker back to the saved language.
        /// </summary>
        public void setLanguagesIndexws()
        {
            if (_appsetting.Language == "EN")
            {
                pickerlanguages.SelectedIndex = 0;
            }
            else if (_appsetting.Language == "DK")
            {
                pickerlanguages.SelectedIndex = 1;
            }
            else if (_appsetting.Language == "TR")
            {
                pickerlanguages.SelectedIndex = 2;
            }
        }

        public void setTimeZones()
        {
            timezones_list.Add("GMT");
            timezones_list.Add("GMT+1");
            timezones_list.Add("GMT+2");
            timezones_list.Add("GMT+3");
        }

        /// <summary>
        /// Stored time zones are the strings "0", "+1", "+2" and "+3", not the display names. "+2"
        /// selects index 2, "GMT+2".
        /// </summary>
        public void setTimeZonesIndexes()
        {
            if (_appsetting.TimeZone=="0")
            {
                pickertimezones.SelectedIndex = 0;
            }
            else if (_appsetting.TimeZone == "+1")
            {
                pickertimezones.SelectedIndex = 1;
            }
            else if (_appsetting.TimeZone == "+2")
            {
                pickertimezones.SelectedIndex = 2;
            }
            else if (_appsetting.TimeZone == "+3")
            {
                pickertimezones.SelectedIndex = 3;
            }
        }

        /// <summary>
        /// Has no startup guard, so it runs for the toggle made in GetStartupSettings too and
        /// writes the unchanged value back.
        /// </summary>
        private void OnToggledSwitchSilentMode(object sender, ToggledEventArgs e)
        {
            if (switch_silent_mode.IsToggled)
            {
                _appsetting.SilentMode = 1;
            }
            else
            {
                _appsetting.SilentMode = 0;
            }
            _sqlmanager.updateAppSettings(_appsetting);
        }

        private async void OnToggledSwitchPushNotification(object sender, ToggledEventArgs e)
        {
            // Skips the first call made while the page loads, when GetStartupSettings turns the
            // switch on. Only later user toggles reach the server.
            if (_firsttimeloading)
            {
                _firsttimeloading = false;
            }
            else
            {
                string via = "";

                if (switch_push_notification.IsToggled)
                {
                    _appsetting.Notifications = 1;
                    via = "activate";
                }
                else
                {
                    _appsetting.Notifications = 0;
                    via = "deactivate";
                }
                // The local save happens before any server call, so the local flag is kept even if
                // the server steps below stop early.
                _sqlmanager.updateAppSettings(_appsetting);

                Helpers.ServerPhpHelper _serverphp = new Helpers.ServerPhpHelper();

                //eğer serverda bu kullanıcıya dair bir id yoksa olustur
                if(_appsetting.sunucuid == 0 && _appsetting.Notifications ==1)
                {
                    // The lookup is awaited, so the UI thread stays free until the server replies.
                    // A server id of 0 means none was issued, so the method stops here;
                    // Notifications stays saved as 1 locally but nothing is registered on the server.
                    int tempserverid = await _serverphp.getIDfromServer(_appsetting.FBKey);
                    if(tempserverid == 0)
                    {
                        return;
                    }
                    _appsetting.sunucuid = tempserverid;
                    _sqlmanager.updateAppSettings(_appsetting);
                }
                // The server id is known at this point, either stored earlier or fetched just
                // above. The FB key, that id and "activate" or "deactivate" are passed on.
                _serverphp.activatedeactivateNotificationForUserAtServer(_appsetting.FBKey, _appsetting.sunucuid, via);
            }
        }

        /// <summary>
        /// Only shows the popup. The chosen code is kept in StyleId so that the accept and cancel
        /// buttons know what to apply or undo.
        /// </summary>
        public async void ConfirmationLanguageChange(string languagecode)
        {
            this.popupLayout.StyleId = languagecode;
            this.popupLayout.StaysOpen = true;
            this.popupLayout.Show();
        }

        void OnPickerLanguageSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;
            if (picker.SelectedItem == null)
            {
                return;
            }

            // Compares display names, so these strings must match setLanguages exactly. Picking
            // the language that is already saved opens no popup.
            string selectedname = picker.SelectedItem.ToString();

            if (selectedname == "English")
            {
                if (_appsetting.Language != "EN")
                {
                    ConfirmationLanguageChange("EN");
                }
            }
            else if (selectedname == "Danish")
            {
                if (_appsetting.Language != "DK")
                {
                    ConfirmationLanguageChange("DK");
                }
            }
            else if (selectedname == "Turkish")
            {
                if (_appsetting.Language != "TR")
                {
                    ConfirmationLanguageChange("TR");
                }
            }
        }

        /// <summary>
        /// Shares the same popup and StyleId slot as the language confirmation. This works because
        /// time zone codes never equal language codes.
        /// </summary>
        public async void ConfirmationTimeZoneChange(string timezonecode)
        {
            this.popupLayout.StyleId = timezonecode;
            this.popupLayout.StaysOpen = true;
            this.popupLayout.Show();
        }

        void OnPickerTimeZoneSelectedIndexChanged(object sender, EventArgs arg)
        {
            Picker picker = sender as Picker;
            if (picker.SelectedItem == null)
            {
                return;
            }
            string selectedname = picker.SelectedItem.ToString();

            // For example, picking "GMT+2" while TimeZone is "0" opens the popup with StyleId
            // "+2". Picking "GMT" while it is already "0" does nothing.
            if (selectedname == "GMT")
            {
                if (_appsetting.TimeZone != "0")
                {
                    ConfirmationTimeZoneChange("0");
                }
            }
            else if (selectedname == "GMT+1")
            {
                if (_appsetting.TimeZone != "+1")
                {
                    ConfirmationTimeZoneChange("+1");
                }
            }
            else if (selectedname == "GMT+2")
            {
                if (_appsetting.TimeZone != "+2")
                {
                    ConfirmationTimeZoneChange("+2");
                }
            }
            else if (selectedname == "GMT+3")
            {
                if (_appsetting.TimeZone != "+3")
                {
                    ConfirmationTimeZoneChange("+3");
                }
            }
        }

        private void ButtonNTFSettings_Clicked(object sender, EventArgs e)
        {
            var page = new NotificationSettings();
            NavigationPage.SetHasBackButton(page, true);
            NavigationPage.SetHasNavigationBar(page, true);
            Navigation.PushAsync(page);
        }

        /// <summary>
        /// _appsetting still holds the old values, so re-running the index setters moves the picker
        /// back. That change does not reopen the popup, because the restored index matches the
        /// stored code.
        /// </summary>
        private  void Btnpopoutcancel_Clicked(object sender, EventArgs e)
        {
            popupLayout.IsOpen = false;
            if (popupLayout.StyleId == "EN" || popupLayout.StyleId == "DK" || popupLayout.StyleId == "TR")
            {
                setLanguagesIndexws();
            }
            else if (popupLayout.StyleId == "0" || popupLayout.StyleId == "+1" || popupLayout.StyleId == "+2" || popupLayout.StyleId == "+3")
            {
                setTimeZonesIndexes();
            }
            // Clears the pending code so that a later accept with no new pick changes nothing.
            popupLayout.StyleId = "";
        }

        /// <summary>
        /// StyleId holds either a language code or a time zone code, so at most one of the two
        /// blocks below applies. An empty StyleId only closes the popup.
        /// </summary>
        private  void Btnpopoutaccept_Clicked(object sender, EventArgs e)
        {
            popupLayout.IsOpen = false;

            bool languagechanged = false;
            if (popupLayout.StyleId == "EN")
            {
                _appsetting.Language = "EN";
                // Switches the translation language straight away, before the save below, so the
                // new main page is built in the new language.
                Helpers.TranslateExtension.setLanguage("EN");
                languagechanged = true;
            }
            else if (popupLayout.StyleId == "DK")
            {
                _appsetting.Language = "DK";
                Helpers.TranslateExtension.setLanguage("DK");
                languagechanged = true;
            }
            else if (popupLayout.StyleId == "TR")
            {
                _appsetting.Language = "TR";
                Helpers.TranslateExtension.setLanguage("TR");
                languagechanged = true;
            }

            bool timezonechanged = false;
            if (popupLayout.StyleId == "0")
            {
                _appsetting.TimeZone = "0";
                timezonechanged = true;
            }
            else if (popupLayout.StyleId == "+1")
            {
                _appsetting.TimeZone = "+1";
                timezonechanged = true;
            }
            else if (popupLayout.StyleId == "+2")
            {
                _appsetting.TimeZone = "+2";
                timezonechanged = true;
            }
            else if (popupLayout.StyleId == "+3")
            {
                _appsetting.TimeZone = "+3";
                timezonechanged = true;
            }

            if (languagechanged || timezonechanged)
            {
                try
                {
                    // Cleared before saving so the pending code is used up even if the save
                    // throws.
                    popupLayout.StyleId = "";
                    _sqlmanager.updateAppSettings(_appsetting);
                    _sqlmanager.getAppSettings();
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and logged, but the page below still pushes
                    // the main menu, which uses the settings already changed in memory.
                    Acr.UserDialogs.UserDialogs.Instance.Alert("error NMVBTY: " + ex.ToString(), null, null);
                    System.Console.WriteLine("dfdvv" + ex.ToString());
                }
                // The NewsView flag is reset before the new main page is built.
                NewsView._newstabLeaguesHelper = false;
                var page = new MainMenuPage();
                // The new main page is pushed with no back button and no navigation bar.
                NavigationPage.SetHasBackButton(page, false);
                NavigationPage.SetHasNavigationBar(page, false);
                Navigation.PushAsync(page);
            }
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Toasts.Forms.Plugin.Abstractions;
using TalvaLor.Helpers;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationSettings : BackbuttonContentPage
    {
        public Model.DBModel.NotificationSettings ntf_setting;
        public Model.DBModel.AppSettings _appsetting;
        public DatabaseManager _sqlmanager;

        public bool _firsttimeloadingstarttime = false;
        public bool _firsttimeloadinghalftime = false;
        public bool _firsttimeloadingfinishtime = false;
        public bool _firsttimeloadinggoal = false;
        public bool _firsttimeloadingredcard = false;
        public bool _firsttimeloadinglineup = false;

        public NotificationSettings ()
		{
			InitializeComponent ();

            _sqlmanager = new DatabaseManager();
            ntf_setting = new Model.DBModel.NotificationSettings();
            _appsetting = new Model.DBModel.AppSettings();
            // This must run after InitializeComponent, because the switches it sets only exist
            // once the XAML has been loaded.
            GetStartupSettings();
        }

        //lets setup the toggled values
        public void GetStartupSettings()
        {
            _appsetting = _sqlmanager.getAppSettings();
            ntf_setting = _sqlmanager.getNotificationSettingsDetails() ?? new Model.DBModel.NotificationSettings();
            // When no settings row is stored, every switch keeps its default off state.
            if (ntf_setting != null)
            {
                //if start time notifications are active -----------------------
                if (ntf_setting.footballStartTime == 1)
                {
                    switch_start_time.IsToggled = true;
                }
                else
                {
                    switch_start_time.IsToggled = false;
                }

                //if finish time notifications are active --------------------
                if (ntf_setting.footballFinishTime == 1)
                {
                    switch_finish_time.IsToggled = true;
                }
                else
                {
                    switch_finish_time.IsToggled = false;
                }

                //if halftime notifications are active ------------------------
                if (ntf_setting.footballHalfTime == 1)
                {
                    switch_half_time.IsToggled = true;
                }
                else
                {
                    switch_half_time.IsToggled = false;
                }

                //if goal notifications are active ----------------------------
                if (ntf_setting.footballGoal == 1)
                {
                    switch_goal.IsToggled = true;
                }
                else
                {
                    switch_goal.IsToggled = false;
                }

                //if red card notifications are active ------------------------
                if (ntf_setting.footballRedCard == 1)
                {
                    switch_red_card.IsToggled = true;
                }
                else
                {
                    switch_red_card.IsToggled = false;
                }

                //if lineup notifications are active ------------------------------
                if (ntf_setting.footballLineup == 1)
                {
                    switch_lineup.IsToggled = true;
                }
                else
                {
                    switch_lineup.IsToggled = false;
                }
            }     
        }

        //start time toggle switch
        void OnToggledSwitchStarttime(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            //when toggled means user wants to activate this sequence
            string _action = "";
            // The switch is compared with the stored flag, not just read. Setting IsToggled in
            // GetStartupSettings raises Toggled, but the flag already matches then, so nothing is
            // saved or sent. A flag other than 0 or 1 also leaves the action empty.
            if (switch_start_time.IsToggled && ntf_setting.footballStartTime == 0)
            {
                //we need to add this row into the server
                ntf_setting.footballStartTime = 1;
                // The action name is "activate" or "deactivate" followed by the alert name, and it
                // is sent to the server unchanged.
                _action = "activatestarttime";
            }
            //if the switch is being deactivated we need to remove this row
            else if (!switch_start_time.IsToggled && ntf_setting.footballStartTime == 1)
            {
                ntf_setting.footballStartTime = 0;
                _action = "deactivatestarttime";
            }

            // An empty action means the switch already agreed with the stored flag, so there is
            // nothing to save or send.
            if(_action != "")
            {
                // The local row is saved before the server call. It keeps the new value even when
                // runChangesAtTheServer returns early without reaching the server.
                _sqlmanager.updateNotificationSettingsDetails(ntf_setting);
                runChangesAtTheServer(_action);
            }
        }

        //update the server as well
        public async void runChangesAtTheServer(string _action)
        {
            ServerPhpHelper sphp = new ServerPhpHelper();

            //gather server side id code if was not with the application settings
            if (_appsetting.sunucuid == 0)
            {
                // The lookup is awaited, so the calling thread, which for a Toggled handler is the
                // UI thread, stays free until the server answers.
                int _sunucuid = await sphp.getIDfromServer(_appsetting.FBKey);
                // A returned 0 means no id is known. The change is then never sent, although the
                // local setting has already been saved.
                if(_sunucuid == 0)
                {
                    return;
                }
                // The id is stored in the app settings so later toggles skip the lookup. Settings
                // loaded before this point still see the old value.
                _appsetting.sunucuid = _sunucuid;
                // The server receives both the FBKey and the server-side id, so the id has to be
                // known before any change is sent.
                _sqlmanager.updateAppSettings(_appsetting);
            }
            //send the notification change to the server
            sphp.runChangesForNotificationAtServer(_appsetting.FBKey, _appsetting.sunucuid, _action);
        }

        //finish time toggle switch
        void OnToggledSwitchFinishtime(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            //when toggled means user wants to activate this sequence
            string _action = "";
            // This follows the same rule as the start time switch. Only a real change between the
            // switch and the stored flag is saved and sent.
            if (switch_finish_time.IsToggled && ntf_setting.footballFinishTime == 0)
            {
                //we need to add this row into the server
                ntf_setting.footballFinishTime = 1;
                _action = "activatefinishtime";
            }
            //if the switch is being deactivated we need to remove this row
            else if (!switch_finish_time.IsToggled && ntf_setting.footballFinishTime == 1)
            {
                ntf_setting.footballFinishTime = 0;
                _action = "deactivatefinishtime";
            }

            if (_action != "")
            {
                _sqlmanager.updateNotificationSettingsDetails(ntf_setting);
                runChangesAtTheServer(_action);
            }
        }

        //half time toggle switch
        void OnToggledSwitchHalftime(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            //when toggled means user wants to activate this sequence
            string _action = "";
            // This follows the same rule as the start time switch. Only a real change between the
            // switch and the stored flag is saved and sent.
            if (switch_half_time.IsToggled && ntf_setting.footballHalfTime == 0)
            {
                //we need to add this row into the server
                ntf_setting.footballHalfTime = 1;
                _action = "activatehalftime";
            }
            //if the switch is being deactivated we need to remove this row
            else if (!switch_half_time.IsToggled && ntf_setting.footballHalfTime == 1)
            {
                ntf_setting.footballHalfTime = 0;
                _action = "deactivatehalftime";
            }

            if (_action != "")
            {
                _sqlmanager.updateNotificationSettingsDetails(ntf_setting);
                runChangesAtTheServer(_action);
            }
        }

        //goal toggle switch
        void OnToggledSwitchGoal(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            //when toggled means user wants to activate this sequence
            string _action = "";
            // This follows the same rule as the start time switch. Only a real change between the
            // switch and the stored flag is saved and sent.
            if (switch_goal.IsToggled && ntf_setting.footballGoal == 0)
            {
                //we need to add this row into the server
                ntf_setting.footballGoal = 1;
                _action = "activategoal";
            }
            //if the switch is being deactivated we need to remove this row
            else if (!switch_goal.IsToggled && ntf_setting.footballGoal == 1)
            {
                ntf_setting.footballGoal = 0;
                _action = "deactivategoal";
            }

            if (_action != "")
            {
                _sqlmanager.updateNotificationSettingsDetails(ntf_setting);
                runChangesAtTheServer(_action);
            }
        }

        //red card toggle switch
        void OnToggledSwitchRedCard(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            //when toggled means user wants to activate this sequence
            string _action = "";
            // This follows the same rule as the start time switch. Only a real change between the
            // switch and the stored flag is saved and sent.
            if (switch_red_card.IsToggled && ntf_setting.footballRedCard == 0)
            {
                //we need to add this row into the server
                ntf_setting.footballRedCard = 1;
                _action = "activateredcard";
            }
            //if the switch is being deactivated we need to remove this row
            else if (!switch_red_card.IsToggled && ntf_setting.footballRedCard == 1)
            {
                ntf_setting.footballRedCard = 0;
                _action = "deactivateredcard";
            }

            if (_action != "")
            {
                _sqlmanager.updateNotificationSettingsDetails(ntf_setting);
                runChangesAtTheServer(_action);
            }
        }

        //lineup toggle switch
        void OnToggledSwitchLineup(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            //when toggled means user wants to activate this sequence
            string _action = "";
            // This follows the same rule as the start time switch. Only a real change between the
            // switch and the stored flag is saved and sent.
            if (switch_lineup.IsToggled && ntf_setting.footballLineup == 0)
            {
                //we need to add this row into the server
                ntf_setting.footballLineup = 1;
                _action = "activatelineup";
            }
            //if the switch is being deactivated we need to remove this row
            else if (!switch_lineup.IsToggled && ntf_setting.footballLineup == 1)
            {
                ntf_setting.footballLineup = 0;
                _action = "deactivatelineup";
            }

            if (_action != "")
            {
                _sqlmanager.updateNotificationSettingsDetails(ntf_setting);
                runChangesAtTheServer(_action);
            }
        }
    }
}

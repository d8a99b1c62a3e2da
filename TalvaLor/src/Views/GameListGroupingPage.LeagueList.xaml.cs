/*
 * Shows the games of the configured sport in a grouped list view. The constructor builds a league
 * list for the sport type, uses its display text as the title and binds the view to its filtered
 * games. Selecting a game opens its detail page, and two preference-team handlers refresh the
 * league list and then redraw the view's items.
 */
using System;
using System.Linq;
using TalvaLor.AppTextLocal;
using TalvaLor.Event;
using TalvaLor.Model;
using TalvaLor.ModelViews;
using Syncfusion.SfListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameListGroupingPage : BackbuttonContentPage
    {
        public GameListGroupingPage()
        {
            InitializeComponent();
            IconImage.Source = UiHelper.GetSportIconPath(SportSetting.SportType);
            LeagueList = new LeagueList(SportSetting.SportType);
            Title = LeagueList.LeagueKindDisplayText;

            GameListLv.IsBusy = false;
            GameListLv.ItemsSource = LeagueList.FilterGames;
            RefreshClockHelper.Start();
        }

        #region [TEMPLATE]
        /// <summary>
        /// Each read builds a new template, whose image binds its source to the list item itself
        /// and shows it at 40 by 40, centred in a stack.
        /// </summary>
        DataTemplate IconItemTemplate => new DataTemplate(() =>
        {
            var iconImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 40,
                WidthRequest = 40,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            iconImage.SetBinding(Image.SourceProperty, ".");

            var layout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center
            };
            layout.Children.Add(iconImage);
            return layout;
        });
        #endregion
        
        #region [FUNCTION]        
        void GameList_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Selections are ignored while the list view is busy, which the constructor sets to
            // false.
            if (GameListLv.IsBusy) return;
            if (e.AddedItems.FirstOrDefault() is GameEvent selectGame)
            {
                PushPage(new EventDetailPage(selectGame, SportSetting.SportType));
                // Clearing the selection lets the same game be picked again. The change this
                // raises has no added game, so the type check skips it.
                GameListLv.SelectedItem = null;
            }
        }

        void PreferenceTeamChanged(PreferenceTeamChangedEvent obj)
        {
            if (LeagueList != null)
            {
                // The league list refreshes before the redraw so that the redrawn rows read its
                // updated data.
                LeagueList.Refresh();
                GameListLv.RefreshAllItems();
            }
        }

        void GoToPreferenceTeamListPageEvent(GoToPreferenceTeamListPageEvent obj)
        {
            PushFormSheetPage(new PreferenceTeamListPage());
        }

        void PreferenceTeamPanelContent_PreferenceTeamChanged(object sender, EventArgs e)
        {
            if (LeagueList != null)
            {
                LeagueList.Refresh();
                GameListLv.RefreshAllItems();
            }
        }
        #endregion
    }
}

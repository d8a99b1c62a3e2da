/*
 * Shows the games for a chosen date in a two-level accordion: countries on the outside, each
 * country's leagues inside, and a league's games built into a list only when that league is
 * expanded. Choosing a date, from the page's picker or from a dialog, clears the view model's data
 * and the page. It then asks the view model to fetch that date's games and to listen for changes,
 * and starts a 100 ms polling timer. The timer re-arms until the view model has countries and then
 * builds the accordion. Each league item carries its country and league name in StyleId, which the
 * expansion handler parses to choose the games to show.
 */
using System;
using Xamarin.Forms;
using TalvaLor.ViewModels;
using TalvaLor.Model;
using System.Globalization;
using TalvaLor.UI;
using Acr.UserDialogs;
using System.Linq;
using Plugin.InAppBilling;
using TalvaLor.Views;
using FFImageLoading.Forms;
using System.Runtime.CompilerServices;
using Syncfusion.XForms.Accordion;
using FFImageLoading.Transformations;
using Syncfusion.ListView.XForms;

namespace TalvaLor.Views
{
    public partial class GamesList : ContentPage
    {
        //==================================== PUBLIC VARIABLES ====================================//
        public GameListViewModel gameListViewModel_;
        /// <summary>
        /// The date whose games are loaded. It starts as the default DateTime, so the constructor's
        /// first call to Date_picker_DateSelected sees a different date and loads today. Both date
        /// handlers skip the reload when the new date equals this one.
        /// </summary>
        public DateTime date_selected;
        /// <summary>
        /// Passed only to the change listener; the fetch in makeCalltoFirebase uses the date alone.
        /// </summary>
        public string sportType_;
        //==================================== END OF PUBLIC VARIABLES ====================================//
        private bool isPolling_;

        public GamesList()
        {
            InitializeComponent();
            sportType_ = "Football";
            date_selected = new DateTime();
            date_picker.Date = DateTime.Today;
            gameListViewModel_ = new GameListViewModel();
            // Called directly instead of waiting for the picker's event. Because date_selected
            // still holds the default value, the handler clears the page and starts loading
            // today's games.
            Date_picker_DateSelected(date_picker, null);
            // Set after the first load. The dialog in OnImageDateSelectionClick allows one day
            // further back than the picker does.
            date_picker.MinimumDate = DateTime.Today.AddDays(-1);
        }

        /// <summary>
        /// Polling callback for Device.StartTimer. Every path returns false, so each timer fires
        /// only once. While the view model has no countries, it schedules a fresh 100 ms timer
        /// instead. Once countries exist, it clears isPolling_ and builds the accordion. A null
        /// view model ends polling with nothing built.
        /// </summary>
        private bool TimerElapsed()
        {
            if (gameListViewModel_ != null)
            {
                if (gameListViewModel_.Countries.Count == 0)
                {
                    Device.StartTimer(TimeSpan.FromMilliseconds(100), TimerElapsed);
                    return false;
                }
                // Cleared before building, so a later date change can start a new poll in
                // makeCalltoFirebase.
                isPolling_ = false;
                createExpanders();
                return false;
            }
            else
            {
                isPolling_ = false;
                return false;
            }
        }


        /// <summary>
        /// Builds one top-level accordion with an item per country, in the order of Countries, and
        /// appends it to StackLayoutMain. The date handlers clear StackLayoutMain before each load.
        /// SingleOrNone lets at most one country be open at a time.
        /// </summary>
        public void createExpanders()
        {
            SfAccordion myaccordion = new SfAccordion { ExpandMode = ExpandMode.SingleOrNone }; ;


            for (int i = 0; i < gameListViewModel_.Countries.Count; i++)
            {
                myaccordion.Items.Add(GenerateCountryHeaderAccordion(i));
            }

            StackLayoutMain.Children.Add(myaccordion);
        }


        /// <summary>
        /// Builds the item for Countries[index]. Its header shows the logo in a fixed 40-unit
        /// column beside the bold country name. Its content holds a nested accordion with one
        /// league item per entry in that country's Leagues, each filled only on expansion.
        /// </summary>
        private AccordionItem GenerateCountryHeaderAccordion(int index)
        {
            AccordionItem CountryAccordion = new AccordionItem { HeightRequest = 50, WidthRequest = 800 };

            Grid HeaderGrid = new Grid { Padding = new Thickness(10, 0, 0, 10) };
            HeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            HeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            CachedImage countrylogo = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest=40,
                HeightRequest= 40,
                CacheDuration = new TimeSpan(30, 0, 0, 0, 0),
                DownsampleToViewSize = true,
                RetryCount = 2,
                RetryDelay = 250,
                BitmapOptimizations = false,
                LoadingPlaceholder = "transparent.png",
                ErrorPlaceholder = "transparent.png"
            };
            // The logo is cached for 30 days and retried twice, 250 ms apart; a transparent image
            // shows while loading or on error.
            countrylogo.Source = gameListViewModel_.Countries[index].CountryLogo;

            Label CountryNamelabel = new Label { TextColor = Color.FromHex("#495F6E"), HeightRequest = 50, Text = gameListViewModel_.Countries[index].CountryName, VerticalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
            HeaderGrid.Children.Add(countrylogo, 0, 0);
            HeaderGrid.Children.Add(CountryNamelabel, 1, 0);

            // ======================== 2nd Grid of Accordion item ========================//


            Grid CountryLeagueHeaderGrid = new Grid { Padding = new Thickness(0, 0, 0, 10), BackgroundColor = Color.FromHex("#FFFFFF") };
            StackLayout SL1 = new StackLayout();

            SfAccordion CupListAccordion = new SfAccordion { ExpandMode = ExpandMode.SingleOrNone };
            // Expanding a league item is what loads its games. The handler receives this nested
            // accordion as sender and the expanded item's index in the event arguments.
            CupListAccordion.Expanded += ((sender, args) => 
            {
                SfAccordionCup_Expanded(sender, args);
            });


            //==================== Cup list loop ====================//
            for (int i = 0; i < gameListViewModel_.Countries[index].Leagues.Count; i++)
            {
                // The country name is passed down so it can be stored in the league item's
                // StyleId.
                CupListAccordion.Items.Add(GenerateCupHeaderAccordion(index, i, gameListViewModel_.Countries[index].CountryName));
            }
            SL1.Children.Add(CupListAccordion);
            CountryLeagueHeaderGrid.Children.Add(SL1);
            CountryAccordion.Header = HeaderGrid;
            CountryAccordion.Content = CountryLeagueHeaderGrid;
            // Countries start collapsed, so no league list is built until the user opens a league.
            CountryAccordion.IsExpanded = false;

            return CountryAccordion;
        }

        /// <summary>
        /// Builds a collapsed league item whose header is the league name and whose content stays
        /// null until the item is expanded.
        /// </summary>
        private AccordionItem GenerateCupHeaderAccordion(int indexcountry, int index_cup, string countryname)
        {
            AccordionItem CupAccordion = new AccordionItem { HeightRequest = 50, WidthRequest = 800};

            Grid CupLeagueHeaderGrid = new Grid { Padding = new Thickness(10, 0, 0, 10) };
            Label CupNamelabel = new Label { TextColor = Color.FromHex("#495F6E"), HeightRequest = 50, Text = gameListViewModel_.Countries[indexcountry].Leagues[index_cup].LeagueName, VerticalTextAlignment = TextAlignment.Center };
            CupLeagueHeaderGrid.Children.Add(CupNamelabel);

            Grid CupGamesGrid = new Grid { Padding = new Thickness(0, 0, 0, 10), BackgroundColor = Color.FromHex("#FFFFFF") };
            // StyleId is the lookup key for SfAccordionCup_Expanded, in the form country;league,
            // for example Spain;La Liga. The handler splits at the first ';', so the country part
            // must not contain one.
            CupAccordion.StyleId = countryname + ";"+gameListViewModel_.Countries[indexcountry].Leagues[index_cup].LeagueName;

            CupAccordion.Header = CupLeagueHeaderGrid;
            CupAccordion.HeaderBackgroundColor = Color.Beige;
            // No games are built here; setListviewintoSelectedAccordionItem supplies the content
            // when the item opens.
            CupAccordion.Content = null;
            CupAccordion.IsExpanded = false;


            return CupAccordion;
        }

        /// <summary>
        /// Turns the expanded item's StyleId back into a country and a league, then fills that item
        /// with the league's games. An index not below Items.Count, or an empty StyleId, does
        /// nothing.
        /// </summary>
        void SfAccordionCup_Expanded(object sender, ExpandedAndCollapsedEventArgs e)
        {

            string labeltocheck = "";
            SfAccordion selec = sender as SfAccordion;
            int localindex = e.Index;
            if (selec.Items.Count > localindex)
            {
                labeltocheck = selec.Items[localindex].StyleId;
            }
            if (labeltocheck != "")
            {
                // The text before the first ';' is either the country or the marker favorites. A
                // non-empty StyleId needs a ';', because without one IndexOf returns -1 and
                // Substring throws.
                string countrystring = labeltocheck.Substring(0,labeltocheck.IndexOf(";"));
                
                // The marker is compared in lower case, so Favorites and FAVORITES also take the
                // second branch.
                if(countrystring.ToLower()!="favorites")
                {
                    string cupname = labeltocheck.Substring(labeltocheck.IndexOf(";") + 1);
                    setListviewintoSelectedAccordionItem(selec, localindex, countrystring, cupname);
                }else
                {
                    // Favorites keys have the form favorites;country#league. For example,
                    // Favorites;Spain#La Liga gives the country Spain (the text between ';' and
                    // '#') and, on the next step, the league La Liga (the text after '#'). Such a
                    // key must contain '#' after the ';'.
                    countrystring = labeltocheck.Substring(labeltocheck.IndexOf(";") + 1, labeltocheck.IndexOf("#") - labeltocheck.IndexOf(";")-1);
                   

                    string cupname = labeltocheck.Substring(labeltocheck.IndexOf("#") + 1);

                    setListviewintoSelectedAccordionItem(selec, localindex, countrystring, cupname);
                }
            }

        }


        /// <summary>
        /// Asks the view model to collect one league's games for one country into
        /// GamesForListViewSelectionLeague. It shows them in a new SfListView and puts that list
        /// into the given accordion item, replacing whatever the item held. Every expansion
        /// rebuilds the list from the view model's current data.
        /// </summary>
        public void setListviewintoSelectedAccordionItem(SfAccordion selec, int accordionindextouse, string countrytouse,string cupnametouse)
        {
            Grid GameLayout = new Grid { Padding = new Thickness(0, 0, 0, 10), BackgroundColor = Color.FromHex("#FFFFFF") };
           
            SfListView gamelisttView = new SfListView();
            // Must run before the next line reads GamesForListViewSelectionLeague, so the list
            // receives this league's games.
            gameListViewModel_.setGamesForSelectionInListview(cupnametouse, countrytouse);
            gamelisttView.ItemsSource = gameListViewModel_.GamesForListViewSelectionLeague;

            // The template is used for each row, and its bindings resolve by property name against
            // each game object. The names Matchtime, Timeingame, Score1, Score2, Logo1, Logo2,
            // Team1 and Team2 must match the game type's properties; a mismatch leaves that field
            // blank instead of raising an error.
            gamelisttView.ItemTemplate = new DataTemplate(() =>
            {
                StackLayout outerlayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                Grid Root_grid = new Grid();
                Root_grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                Root_grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                Root_grid.HorizontalOptions = LayoutOptions.FillAndExpand;

                Grid Innergrid = new Grid();
                // Row 0 is the 40-unit game line and row 1 the 1-unit separator. The columns are
                // 40 units for times, 20 for scores, 25 for logos, and the rest for team names.
                Innergrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                Innergrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                Innergrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
                Innergrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
                Innergrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25) });
                Innergrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                Innergrid.HorizontalOptions = LayoutOptions.FillAndExpand;

                StackLayout Matchtimestacklayout = new StackLayout { Orientation = StackOrientation.Vertical };
                Matchtimestacklayout.Spacing = 0;
                Label Matchtimelabel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                // The scheduled time sits above the in-game time in the first column.
                Matchtimelabel.SetBinding(Label.TextProperty, new Binding("Matchtime"));
                Label Timeingamelabel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                Timeingamelabel.SetBinding(Label.TextProperty, new Binding("Timeingame"));
                Matchtimestacklayout.Children.Add(Matchtimelabel);
                Matchtimestacklayout.Children.Add(Timeingamelabel);

                StackLayout SL1 = new StackLayout { Orientation = StackOrientation.Vertical };
                SL1.Spacing = 0;
                Label Score1lebel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TextColor = Color.Black };
                // The scores are stacked top and bottom, lining up with the two team names in the
                // last column.
                Score1lebel.SetBinding(Label.TextProperty, new Binding("Score1"));
                Label Score2lebel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TextColor = Color.Black };
                Score2lebel.SetBinding(Label.TextProperty, new Binding("Score2"));
                SL1.Children.Add(Score1lebel);
                SL1.Children.Add(Score2lebel);

                //Columna de iconos de los equiplos 
                StackLayout SL2 = new StackLayout { Orientation = StackOrientation.Vertical };
                SL2.Spacing = 0;
                // Team logos are 20 by 20 units, use the same caching, retry and placeholder
                // settings as the country logo, and stack in the same order as the team names.
                CachedImage Logo1Image = new CachedImage
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 20,
                    HeightRequest = 20,
                    CacheDuration = new TimeSpan(30, 0, 0, 0, 0),
                    DownsampleToViewSize = true,
                    RetryCount = 2,
                    RetryDelay = 250,
                    BitmapOptimizations = false,
                    LoadingPlaceholder = "transparent.png",
                    ErrorPlaceholder = "transparent.png"
                };
                Logo1Image.SetBinding(CachedImage.SourceProperty, new Binding("Logo1"));
                CachedImage Logo2Image = new CachedImage
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 20,
                    HeightRequest = 20,
                    CacheDuration = new TimeSpan(30, 0, 0, 0, 0),
                    DownsampleToViewSize = true,
                    RetryCount = 2,
                    RetryDelay = 250,
                    BitmapOptimizations = false,
                    LoadingPlaceholder = "transparent.png",
                    ErrorPlaceholder = "transparent.png"
                };
                Logo2Image.SetBinding(CachedImage.SourceProperty, new Binding("Logo2"));
                SL2.Children.Add(Logo1Image);
                SL2.Children.Add(Logo2Image);

                StackLayout SL3 = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.FillAndExpand }; ;
                SL3.Spacing = 0;
                Label Team1label = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Center, TextColor = Color.Black };
                Team1label.SetBinding(Label.TextProperty, new Binding("Team1"));
                Label Team2label = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Center, TextColor = Color.Black };
                Team2label.SetBinding(Label.TextProperty, new Binding("Team2"));
                SL3.Children.Add(Team1label);
                SL3.Children.Add(Team2label);


                // ======================================= LAYOUT PARA PARTIDOS ======================================= //
                Frame RootGamelineFrame = new Frame { BorderColor = Color.Black, HasShadow = true, HeightRequest = 1 };
                Innergrid.Children.Add(Matchtimestacklayout, 0, 0);
                Innergrid.Children.Add(SL1, 1, 0);
                Innergrid.Children.Add(SL2, 2, 0);
                Innergrid.Children.Add(SL3, 3, 0);
                // A 1-unit-high frame in row 1 acts as the separator line under each game.
                Innergrid.Children.Add(RootGamelineFrame, 0, 1);
                // The separator spans all four columns, so it runs the full width of the row.
                Grid.SetColumnSpan(RootGamelineFrame, 4);
                Root_grid.Children.Add(Innergrid);
                outerlayout.Children.Add(Root_grid);


                return outerlayout;
            });

            
            // Lets each row size to its content instead of using a fixed row height.
            gamelisttView.AutoFitMode = AutoFitMode.DynamicHeight;
            // The height comes from the number of games in Games that match both the league and
            // the country. For example, 12 games give 53 × 12 = 636.
            gamelisttView.HeightRequest = setListingGamesHeightRequestforListview(gameListViewModel_.Games.Where(x=>x.Cupname==cupnametouse && x.Country==countrytouse).ToList().Count);
            // Tapping a game selects nothing, and the white selection colour matches the row
            // background.
            gamelisttView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None;
            gamelisttView.SelectionBackgroundColor = Color.White;
            gamelisttView.SelectionChanged += ListView_x_SelectionChanged;

            GameLayout.Children.Add(gamelisttView);

            // Content is set to null before the new layout is assigned, so the item drops any list
            // from an earlier expansion.
            selec.Items[accordionindextouse].Content = null;
            selec.Items[accordionindextouse].Content = GameLayout;

        }


        /// <summary>
        /// Treats the sender as an SfListView and takes no further action.
        /// </summary>
        void ListView_x_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {

            SfListView ml = sender as SfListView;

        }

        /// <summary>
        /// Maps a row count to a list height. Counts 0 to 8 use fixed values (3 gives 150, 8 gives
        /// 424). Counts 9 to 20 use 53 per row (9 gives 477, 20 gives 1060). Any other count,
        /// including negative counts and counts above 20, gets the default of 120.
        /// </summary>
        public int setListingGamesHeightRequestforListview(int numberofrows)
        {
            int defaultsize = 120;
            int gamerowheight = 53;
            switch (numberofrows)
            {
                case 0:
                    return 55;
                case 1:
                    return 45 ;
                case 2:
                    return 95;
                case 3:
                    return 150;
                case 4:
                    return 200;
                case 5:
                    return 255;
                case 6:
                    return 310;
                case 7:
                    return 370;
                case 8:
                    return 424;
                case 9:
                    return gamerowheight * 9;
                case 10:
                    return gamerowheight * 10;
                case 11:
                    return gamerowheight * 11;
                case 12:
                    return gamerowheight * 12;
                case 13:
                    return gamerowheight * 13;
                case 14:
                    return gamerowheight * 14;
                case 15:
                    return gamerowheight * 15;
                case 16:
                    return gamerowheight * 16;
                case 17:
                    return gamerowheight * 17;
                case 18:
                    return gamerowheight * 18;
                case 19:
                    return gamerowheight * 19;
                case 20:
                    return gamerowheight *20;
                default:
                    return defaultsize;
            }
        }



        /// <summary>
        /// Opens a cancellable date dialog preselected with date_selected, allowing dates from two
        /// days before today, and passes the result to Date_picker_DateSelectedDialogue. A null
        /// sender does nothing.
        /// </summary>
        private void OnImageDateSelectionClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                else
                {
                    // Formatting to MM/dd/yyyy with the invariant culture and parsing back keeps
                    // only the date part, at midnight.
                    UserDialogs.Instance.DatePrompt(new DatePromptConfig
                    {
                        SelectedDate = DateTime.ParseExact(date_selected.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture),
                        MinimumDate = DateTime.Today.AddDays(-2),
                        OnAction = result => this.Date_picker_DateSelectedDialogue(result),
                        IsCancellable = true
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or showing the dialog is passed on to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// Reloads for the dialog's date only when the user confirmed and the date differs from
        /// date_selected. Cancelling, or picking the same date, leaves the page as it is.
        /// </summary>
        private void Date_picker_DateSelectedDialogue(DatePromptResult result)
        {
            if (result.Ok == true)
            {
                if (date_selected != result.SelectedDate)
                {
                    // Countries is emptied before the fetch, so the polling timer waits for the
                    // new date's countries instead of building from the old ones.
                    gameListViewModel_.Countries.Clear();
                    gameListViewModel_.Games.Clear();
                    StackLayoutMain.Children.Clear();
                    date_selected = result.SelectedDate;
                    // Trims the time part in the same way as the dialog does.
                    DateTime dateToCompare = DateTime.ParseExact(date_selected.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The key passed to the fetch and the listener is the four-digit year,
                    // two-digit month and two-digit day joined by hyphens.
                    string str_date = dateToCompare.ToString("yyyy-MM-dd");
                    // makeCalltoFirebase is async void, so it can return before the fetch ends,
                    // and the listener below is started without waiting for it.
                    makeCalltoFirebase(str_date);
                    ListenchangesFromFirebase(sportType_,str_date);
                }
            }
        }
        /// <summary>
        /// Picker counterpart of Date_picker_DateSelectedDialogue, also called by the constructor
        /// with a null event argument. It reads date_picker.Date directly, so neither argument is
        /// used.
        /// </summary>
        private void Date_picker_DateSelected(object sender, DateChangedEventArgs e)
        {
            if (date_selected != date_picker.Date)
            {
                gameListViewModel_.Countries.Clear();
                gameListViewModel_.Games.Clear();
                StackLayoutMain.Children.Clear();
                date_selected = date_picker.Date;
                DateTime dateToCompare = DateTime.ParseExact(date_selected.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                string str_date = dateToCompare.ToString("yyyy-MM-dd");
                makeCalltoFirebase(str_date);
                ListenchangesFromFirebase(sportType_, str_date);
            }
        }

        /// <summary>
        /// Awaits the view model's fetch for the date. If the fetch reports success and no poll is
        /// running, it starts the 100 ms timer that builds the accordion once countries arrive.
        /// isPolling_ keeps two pollers from each adding an accordion. A fetch that returns false
        /// starts no timer.
        /// </summary>
        public async void makeCalltoFirebase(string str_date)
        {
            if (await gameListViewModel_.getGamesFromFirebase(str_date) == true && !isPolling_)
            {
                isPolling_ = true;
                Device.StartTimer(TimeSpan.FromMilliseconds(100), TimerElapsed);
            }
        }



        /// <summary>
        /// Hands the sport and the date key to the view model, which does the listening itself.
        /// </summary>
        public void ListenchangesFromFirebase(string sporttype,string str_date)
        { 
            gameListViewModel_.ListenChangesFromFirebaseINHERE(sporttype, str_date);            
        }
    }
}

/*
 * Connects a two-team game details page's named XAML elements to typed fields by loading the
 * page's XAML at runtime and then looking up each element by its name. The partial class declares
 * one private field per named view, and InitComponentRuntime fills them in order: LoadFromXaml
 * builds the visual tree first, then one FindByName call per field pulls the element out by its
 * string name and expected type. Other parts of the class that read these fields depend on
 * InitComponentRuntime having run first, because until then each field holds its default of null.
 * Adding or renaming a named view therefore means changing a field declaration here, its lookup
 * line and the XAML name together.
 */
using TalvaLor.Classes;
using TalvaLor.Models;

using TalvaLor.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Xamarin.Forms.Internals;
using Syncfusion.DataSource.Extensions;
using CarouselView.FormsPlugin.Abstractions;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetailsPage : BackbuttonContentPage
    {
        /// <summary>
        /// Navigation bar controls at the top of the page: the toolbar grid, back image, title
        /// label, and two tappable-looking images for refresh and adding to favorites. Each field
        /// name matches the string used in its lookup below.
        /// </summary>
        private Grid gridnavToolbar;
        private Image imgbackmanual;
        private Label lblpagetitle;
        private Image imgrefresh;
        private Image imgAddCupToFavorite;
        /// <summary>
        /// Header fields come in team1/team2 pairs: team images, team names, one score label per
        /// side, plus the shared date and timer labels. Keeping the pairs symmetric matters because
        /// code filling them is likely indexed by side, so a missing partner leaves one side of the
        /// header unset.
        /// </summary>
        private FFImageLoading.Forms.CachedImage imgteam1;
        private Label lblteam1;
        private Label lbldateoftgame;
        private Label lblscore1;
        private Label lblscore2;
        private Label lbltimer;
        private FFImageLoading.Forms.CachedImage imgteam2;
        private Label lblteam2;
        /// <summary>
        /// Root tab view that holds every tab item declared below; each SfTabItem field after this
        /// is one tab or one nested sub-tab inside it.
        /// </summary>
        private Syncfusion.XForms.TabView.SfTabView sf_tabview;
        /// <summary>
        /// Info tab content: referee and stadium rows are separate stack layouts so each can be
        /// handled on its own, and each row has a caption label plus a value label.
        /// </summary>
        private Syncfusion.XForms.TabView.SfTabItem tabview_info;
        private StackLayout stacklayoutreferestadium;
        private StackLayout stacklayoutReferee;
        private Label lblrefereetext;
        private Label lblreferee;
        private StackLayout stacklayourstadium;
        private Label lblstadiumtext;
        private Label lblstadium;
        private AdMobView admbViewinInfo;
        /// <summary>
        /// Recent games for each team, split into two sub-tab items, each paired with its own list
        /// view.
        /// </summary>
        private StackLayout stacklayoutlastgamesX;
        private Syncfusion.XForms.TabView.SfTabItem lblteam1_lastgameX;
        private SfListView listviewLastGamesTeam1;
        private Syncfusion.XForms.TabView.SfTabItem lblteam2_lastgameX;
        private SfListView listviewLastGamesTeam2;
        /// <summary>
        /// TV listings grouped into three expanders (HD, SD, IP), each wrapping its own list view,
        /// so one group can be collapsed or filled independently of the others.
        /// </summary>
        private StackLayout stacklayoutTVListing;
        private Syncfusion.XForms.Expander.SfExpander sfexpanderTVListingHD;
        private SfListView listviewTVListingHD;
        private Syncfusion.XForms.Expander.SfExpander sfexpanderTVListingSD;
        private SfListView listviewTVListingSD;
        private Syncfusion.XForms.Expander.SfExpander sfexpanderTVListingIP;
        private SfListView listviewTVListingIP;
        /// <summary>
        /// Timeline tab fields: per-team form images and form lists, then the event timeline list
        /// with one image per team above it.
        /// </summary>
        private Syncfusion.XForms.TabView.SfTabItem tabview_timeline;
        private StackLayout stacklayoutLastGamesChracter;
        private Image imgteam1lstgameswdl;
        private Image imgteam2lstgameswdl;
        private SfListView listviewLastFormsTeam1;
        private SfListView listviewLastFormsTeam2;
        private AdMobView admbViewtimeline;
        private StackLayout stacklayouttimeline;
        private Image imgteam1timeline;
        private Image imgteam2timeline;
        private SfListView listviewTimeLine;
        /// <summary>
        /// Statistics section: ball possession uses a label per team around a doughnut series, and
        /// each other statistic has a containing stack layout plus a team1 and a team2 label.
        /// </summary>
        private StackLayout stacklayoutStatistics;
        private Label lblballpossteam1;
        /// <summary>
        /// Declared as a DoughnutSeries rather than the chart itself, so code using it works with
        /// the series (for example its items source) and not the chart control.
        /// </summary>
        private Syncfusion.SfChart.XForms.DoughnutSeries chart_;
        private Label lblballpossteam2;
        /// <summary>
        /// The per-statistic stack layouts (total shots through offsides) each group one row, so a
        /// whole row can be handled as a unit separately from its two value labels; total shots is
        /// the only row with an extra middle label.
        /// </summary>
        private StackLayout stacktotalshots;
        private Label lbltotalshotsteam1;
        private Label lbltotalshots;
        private Label lbltotalshotsteam2;
        private StackLayout stackshotsongoal;
        private Label lblshotsongoalteam1;
        private Label lblshotsongoalteam2;
        private StackLayout stackshotsofgoal;
        private Label lblshotsofgoalteam1;
        private Label lblshotsofgoalteam2;
        private StackLayout stackblockshots;
        private Label lblblockedshotsteam1;
        private Label lblblockedshotsteam2;
        private StackLayout stacksaves;
        private Label lblsavesteam1;
        private Label lblsavesteam2;
        private StackLayout stackfouls;
        private Label lblfoulsteam1;
        private Label lblfoulsteam2;
        private StackLayout stackyellow;
        private Label lblyellowteam1;
        private Label lblyellowteam2;
        private StackLayout stackred;
        private Label lblredteam1;
        private Label lblredteam2;
        private StackLayout stackcorners;
        private Label lblcornersteam1;
        private Label lblcornersteam2;
        private StackLayout stackoffsides;
        private Label lbloffsidesteam1;
        private Label lbloffsidesteam2;
        /// <summary>
        /// Head-to-head history is a single list view, unlike the per-team lists above, since it
        /// covers games between both sides.
        /// </summary>
        private StackLayout stacklayoutHead2Head;
        private SfListView listviewhead2headgames;
        /// <summary>
        /// News tab with one sub-tab and list view per team, mirroring the team1/team2 pairing used
        /// elsewhere on the page.
        /// </summary>
        private Syncfusion.XForms.TabView.SfTabItem tabview_news;
        private AdMobView admbViewinNews;
        private Syncfusion.XForms.TabView.SfTabItem lblnewsteam1X;
        private SfListView lstviewnewsteam1;
        private Syncfusion.XForms.TabView.SfTabItem lblnewsteam2X;
        private SfListView lstviewnewsteam2;
        /// <summary>
        /// Squad tab holds its own nested tab view with one tab item and stack layout per team.
        /// </summary>
        private Syncfusion.XForms.TabView.SfTabItem tabview_squad;
        private StackLayout stackteamssquadX;
        private Syncfusion.XForms.TabView.SfTabView sftabview_squadsTeams;
        private Syncfusion.XForms.TabView.SfTabItem lbl_sqaud_team1_name;
        private StackLayout stackteam1subX;
        private Syncfusion.XForms.TabView.SfTabItem lbl_sqaud_team2_name;
        private StackLayout stackteam2subX;
        /// <summary>
        /// Ranking tab shows standings in a data grid; social tab hosts a web view.
        /// </summary>
        private Syncfusion.XForms.TabView.SfTabItem tabview_ranking;
        private Syncfusion.SfDataGrid.XForms.SfDataGrid datagridranking;
        private Syncfusion.XForms.TabView.SfTabItem tabview_social;
        private WebView webView_social1;
        /// <summary>
        /// Ad view fields appear in the info, timeline, news and bottom areas; each is looked up
        /// separately, so each placement can be handled on its own.
        /// </summary>
        private AdMobView admbViewbottom;

        /// <summary>
        /// Fills every view field from the loaded XAML. It must run before any code touches these
        /// fields, and it should run once per page instance, since a second call rebuilds the tree
        /// and re-points every field at fresh views.
        /// </summary>
        private void InitComponentRuntime()
        {
            // Loading comes first because it creates the visual tree and registers the x:Name
            // values that every FindByName call below resolves against; calling any lookup before
            // this line would find nothing.
            this.LoadFromXaml(typeof(GameDetailsPage));
            // Each lookup passes the exact name string and the expected type. A typo in the string
            // breaks the match with the XAML name without any build-time error.
            gridnavToolbar = this.FindByName<Grid>("gridnavToolbar");
            imgbackmanual = this.FindByName<Image>("imgbackmanual");
            lblpagetitle = this.FindByName<Label>("lblpagetitle");
            imgrefresh = this.FindByName<Image>("imgrefresh");
            imgAddCupToFavorite = this.FindByName<Image>("imgAddCupToFavorite");
            imgteam1 = this.FindByName<FFImageLoading.Forms.CachedImage>("imgteam1");
            lblteam1 = this.FindByName<Label>("lblteam1");
            lbldateoftgame = this.FindByName<Label>("lbldateoftgame");
            lblscore1 = this.FindByName<Label>("lblscore1");
            lblscore2 = this.FindByName<Label>("lblscore2");
            lbltimer = this.FindByName<Label>("lbltimer");
            imgteam2 = this.FindByName<FFImageLoading.Forms.CachedImage>("imgteam2");
            lblteam2 = this.FindByName<Label>("lblteam2");
            // The root tab view and its tab items are resolved like any other named element;
            // nesting in the XAML does not matter because all names share the page's single name
            // scope.
            sf_tabview = this.FindByName<Syncfusion.XForms.TabView.SfTabView>("sf_tabview");
            tabview_info = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("tabview_info");
            stacklayoutreferestadium = this.FindByName<StackLayout>("stacklayoutreferestadium");
            stacklayoutReferee = this.FindByName<StackLayout>("stacklayoutReferee");
            lblrefereetext = this.FindByName<Label>("lblrefereetext");
            lblreferee = this.FindByName<Label>("lblreferee");
            stacklayourstadium = this.FindByName<StackLayout>("stacklayourstadium");
            lblstadiumtext = this.FindByName<Label>("lblstadiumtext");
            lblstadium = this.FindByName<Label>("lblstadium");
            admbViewinInfo = this.FindByName<AdMobView>("admbViewinInfo");
            stacklayoutlastgamesX = this.FindByName<StackLayout>("stacklayoutlastgamesX");
            lblteam1_lastgameX = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("lblteam1_lastgameX");
            listviewLastGamesTeam1 = this.FindByName<SfListView>("listviewLastGamesTeam1");
            lblteam2_lastgameX = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("lblteam2_lastgameX");
            listviewLastGamesTeam2 = this.FindByName<SfListView>("listviewLastGamesTeam2");
            stacklayoutTVListing = this.FindByName<StackLayout>("stacklayoutTVListing");
            sfexpanderTVListingHD = this.FindByName<Syncfusion.XForms.Expander.SfExpander>("sfexpanderTVListingHD");
            listviewTVListingHD = this.FindByName<SfListView>("listviewTVListingHD");
            sfexpanderTVListingSD = this.FindByName<Syncfusion.XForms.Expander.SfExpander>("sfexpanderTVListingSD");
            listviewTVListingSD = this.FindByName<SfListView>("listviewTVListingSD");
            sfexpanderTVListingIP = this.FindByName<Syncfusion.XForms.Expander.SfExpander>("sfexpanderTVListingIP");
            listviewTVListingIP = this.FindByName<SfListView>("listviewTVListingIP");
            tabview_timeline = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("tabview_timeline");
            stacklayoutLastGamesChracter = this.FindByName<StackLayout>("stacklayoutLastGamesChracter");
            imgteam1lstgameswdl = this.FindByName<Image>("imgteam1lstgameswdl");
            imgteam2lstgameswdl = this.FindByName<Image>("imgteam2lstgameswdl");
            listviewLastFormsTeam1 = this.FindByName<SfListView>("listviewLastFormsTeam1");
            listviewLastFormsTeam2 = this.FindByName<SfListView>("listviewLastFormsTeam2");
            admbViewtimeline = this.FindByName<AdMobView>("admbViewtimeline");
            stacklayouttimeline = this.FindByName<StackLayout>("stacklayouttimeline");
            imgteam1timeline = this.FindByName<Image>("imgteam1timeline");
            imgteam2timeline = this.FindByName<Image>("imgteam2timeline");
            listviewTimeLine = this.FindByName<SfListView>("listviewTimeLine");
            stacklayoutStatistics = this.FindByName<StackLayout>("stacklayoutStatistics");
            lblballpossteam1 = this.FindByName<Label>("lblballpossteam1");
            // The type argument here must stay DoughnutSeries to match the field; changing the
            // series kind in XAML means updating both this type argument and the field
            // declaration.
            chart_ = this.FindByName<Syncfusion.SfChart.XForms.DoughnutSeries>("chart_");
            lblballpossteam2 = this.FindByName<Label>("lblballpossteam2");
            stacktotalshots = this.FindByName<StackLayout>("stacktotalshots");
            lbltotalshotsteam1 = this.FindByName<Label>("lbltotalshotsteam1");
            lbltotalshots = this.FindByName<Label>("lbltotalshots");
            lbltotalshotsteam2 = this.FindByName<Label>("lbltotalshotsteam2");
            stackshotsongoal = this.FindByName<StackLayout>("stackshotsongoal");
            lblshotsongoalteam1 = this.FindByName<Label>("lblshotsongoalteam1");
            lblshotsongoalteam2 = this.FindByName<Label>("lblshotsongoalteam2");
            stackshotsofgoal = this.FindByName<StackLayout>("stackshotsofgoal");
            lblshotsofgoalteam1 = this.FindByName<Label>("lblshotsofgoalteam1");
            lblshotsofgoalteam2 = this.FindByName<Label>("lblshotsofgoalteam2");
            stackblockshots = this.FindByName<StackLayout>("stackblockshots");
            lblblockedshotsteam1 = this.FindByName<Label>("lblblockedshotsteam1");
            lblblockedshotsteam2 = this.FindByName<Label>("lblblockedshotsteam2");
            stacksaves = this.FindByName<StackLayout>("stacksaves");
            lblsavesteam1 = this.FindByName<Label>("lblsavesteam1");
            lblsavesteam2 = this.FindByName<Label>("lblsavesteam2");
            stackfouls = this.FindByName<StackLayout>("stackfouls");
            lblfoulsteam1 = this.FindByName<Label>("lblfoulsteam1");
            lblfoulsteam2 = this.FindByName<Label>("lblfoulsteam2");
            stackyellow = this.FindByName<StackLayout>("stackyellow");
            lblyellowteam1 = this.FindByName<Label>("lblyellowteam1");
            lblyellowteam2 = this.FindByName<Label>("lblyellowteam2");
            stackred = this.FindByName<StackLayout>("stackred");
            lblredteam1 = this.FindByName<Label>("lblredteam1");
            lblredteam2 = this.FindByName<Label>("lblredteam2");
            stackcorners = this.FindByName<StackLayout>("stackcorners");
            lblcornersteam1 = this.FindByName<Label>("lblcornersteam1");
            lblcornersteam2 = this.FindByName<Label>("lblcornersteam2");
            stackoffsides = this.FindByName<StackLayout>("stackoffsides");
            lbloffsidesteam1 = this.FindByName<Label>("lbloffsidesteam1");
            lbloffsidesteam2 = this.FindByName<Label>("lbloffsidesteam2");
            stacklayoutHead2Head = this.FindByName<StackLayout>("stacklayoutHead2Head");
            listviewhead2headgames = this.FindByName<SfListView>("listviewhead2headgames");
            tabview_news = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("tabview_news");
            admbViewinNews = this.FindByName<AdMobView>("admbViewinNews");
            lblnewsteam1X = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("lblnewsteam1X");
            lstviewnewsteam1 = this.FindByName<SfListView>("lstviewnewsteam1");
            lblnewsteam2X = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("lblnewsteam2X");
            lstviewnewsteam2 = this.FindByName<SfListView>("lstviewnewsteam2");
            tabview_squad = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("tabview_squad");
            stackteamssquadX = this.FindByName<StackLayout>("stackteamssquadX");
            // The nested squad tab view and its team tab items resolve from the same page name
            // scope as top-level views, so their names must stay unique across the whole page.
            sftabview_squadsTeams = this.FindByName<Syncfusion.XForms.TabView.SfTabView>("sftabview_squadsTeams");
            lbl_sqaud_team1_name = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("lbl_sqaud_team1_name");
            stackteam1subX = this.FindByName<StackLayout>("stackteam1subX");
            lbl_sqaud_team2_name = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("lbl_sqaud_team2_name");
            stackteam2subX = this.FindByName<StackLayout>("stackteam2subX");
            tabview_ranking = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("tabview_ranking");
            datagridranking = this.FindByName<Syncfusion.SfDataGrid.XForms.SfDataGrid>("datagridranking");
            tabview_social = this.FindByName<Syncfusion.XForms.TabView.SfTabItem>("tabview_social");
            webView_social1 = this.FindByName<WebView>("webView_social1");
            // Last lookup; field declaration order and lookup order match one to one, so scanning
            // both lists side by side shows any field that was added without a lookup.
            admbViewbottom = this.FindByName<AdMobView>("admbViewbottom");
        }
    }

}

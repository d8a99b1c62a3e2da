/*
 * Sets up a TV package page that shows ads, reads in-app billing prices for two package product
 * ids, and writes them onto two buttons and into local storage. OnAppearing chooses the banner and
 * spacer layout from the stored "TvpackageStatus" property, then fetches products, clears the
 * stored packages and saves one unbought row per matched product. All_packageButton shows a popup
 * and rebuilds the same rows from the product list cached by OnAppearing. OnDisappearing registers
 * a handler that clears the ad view once the interstitial reports closing. Two DataTemplate
 * factories share one builder for list cells.
 */
using FFImageLoading.Forms;
using TalvaLor.Constants;
using TalvaLor.Helpers;
using TalvaLor.Models;
using TalvaLor.Models.Settings;
using TalvaLor.Services;
using TalvaLor.Services.AdMob;
using TalvaLor.PopupDialog;
using TalvaLor.Services.FirebaseStorage;
using TalvaLor.ViewModels;
using Plugin.InAppBilling;
using System;
using System.Collections.Generic;
using Toasts.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TalvaLor.Controls;
using Syncfusion.SfNavigationDrawer.XForms;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDetails : BackbuttonContentPage
    {
        public List<LiveGame> football_List = new List<LiveGame>();
        List<LiveGame> basket_Games_List = new List<LiveGame>();
        List<LiveGame> ice_Hokea_List = new List<LiveGame>();
        List<LiveGame> volleyball_List = new List<LiveGame>();
        List<LiveGame> handball_List = new List<LiveGame>();
        List<LiveGame> rugby_List = new List<LiveGame>();
        List<LiveGame> baseball_List = new List<LiveGame>();
        List<LiveGame> tennis_Games_List = new List<LiveGame>();

        /// <summary>
        /// Read in OnDisappearing to reset the dashboard position, and set back to false by the
        /// interstitial-closed handler.
        /// </summary>
        public bool InterstialAdStatus = false;
        /// <summary>
        /// Assigned only in OnAppearing and reused by All_packageButton; it stays null until a
        /// product query has succeeded.
        /// </summary>
        IList<InAppBillingProductWithCurrency> serverProducts;
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // OnDisappearing's interstitial-closed handler later sends this same message with
            // null.
            MessagingCenter.Instance.Send<object, string>(this, "SetAdViewA", AdMobServices.HomeAdBannerId);
            // A new service is created on every appearance, and the ad is loaded before
            // ShowInterstitialAd is called.
            AdMobInterstitialService adMobIntrst = new AdMobInterstitialService();
            adMobIntrst.LoadInterstitialAds(AdMobServices.HomeAdInterstitialId);
            adMobIntrst.ShowInterstitialAd();
            MessagingCenter.Subscribe<string>(this, "Hi", (sender) =>
            {
               
            });
            // Everything below runs only when online. Offline, the button texts and the stored
            // packages keep their previous state.
            if (NetworkCheck.IsInternet())
            {
                // If the key is missing, neither branch runs and spaceView keeps its current
                // visibility.
                if (App.Current.Properties.ContainsKey("TvpackageStatus"))
                {
                    // The stored value is compared as text, so only a value whose string form is
                    // exactly "True" selects the banner branch.
                    if (App.Current.Properties["TvpackageStatus"].ToString() == "True")
                    {
                        // When the flag is set, the banner id is sent and the spacer is hidden.
                        // Otherwise a null id is sent and the spacer is shown.
                        MessagingCenter.Instance.Send<object, string>(this, "SetAdView", AdMobServices.HomeAdBannerId);
                        spaceView.IsVisible = false;
                    }
                    else
                    {
                        MessagingCenter.Instance.Send<object, string>(this, "SetAdView", null);
                        spaceView.IsVisible = true;
                    }
                }
                try
                {
                    bool isconnected = CrossInAppBilling.IsSupported;
                    string[] productIdArray = { GeneralSettings.TalvaLor_30days_Package,
                 GeneralSettings.TalvaLor_laurels_Package };
                    serverProducts = await InAppBillingservice.Instance.GetProductsAsync(productIdArray);
                    // Stored package rows are cleared so the loop below can save them again with
                    // current prices.
                    _ = App.Database.DeleteTvPackageDataAsync();
                    TvPackage tvPackage;
                    foreach (var item in serverProducts)
                    {
                        // Products are matched by title, which must equal the product id plus the
                        // "(ValsaRios.TV)" suffix. A product whose title differs leaves its
                        // button text unchanged and is not stored.
                        if (item.Title == GeneralSettings.TalvaLor_30days_Package + "(ValsaRios.TV)")
                        {
                            btn_3day.Text = TranslateExtension.GetValueFromDic("TvpackageBasic") + " " + "(" + item.Price + ")";
                            // Connectivity is checked again for each product before anything is
                            // saved.
                            if (NetworkCheck.IsInternet())
                            {
                                tvPackage = new TvPackage();
                                // This string matches the one BasicPackage_Clicked passes to
                                // PurchaseProcess.
                                tvPackage.Package = "BASIC_30DAY_PACKAGE";
                                tvPackage.IsBuyed = false;
                                tvPackage.Price = item.Price;
                                _ = App.Database.SaveTvPackageAsync(tvPackage);
                            }
                        }
                        else if (item.Title == GeneralSettings.TalvaLor_laurels_Package + "(ValsaRios.TV)")
                        {
                            btn_3Premium.Text = TranslateExtension.GetValueFromDic("TvpackagePremium") + " " + "(" + item.Price + ")";
                            if (NetworkCheck.IsInternet())
                            {
                                tvPackage = new TvPackage();
                                // This string matches the one PremiumPackage_Clicked passes to
                                // PurchaseProcess.
                                tvPackage.Package = "PREMIUM_PACKAGE";
                                tvPackage.IsBuyed = false;
                                tvPackage.Price = item.Price;
                                _ = App.Database.SaveTvPackageAsync(tvPackage);
                            }
                        }
                        // TV Package Service API Connection
                        _ = PackageServices.GetTvPackageAsync();
                    }
                }
                catch
                {
                    // Any exception from the product query, the database calls or the button
                    // updates ends up here, and the only effect is this flag.
                    GeneralSettings.IsInAppBillingConnected = false;
                }
            }
        }
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            // The dashboard position is reset to "0" only while an interstitial is marked as
            // shown.
            if (InterstialAdStatus == true)
            {
                GeneralSettings.HomeDashboardPosition = "0";
            }
            bool result = false;
            // Unsubscribing first keeps repeated disappearances from stacking several handlers for
            // the same message.
            MessagingCenter.Unsubscribe<bool>(this, "isIntersitialAddClosed");
            MessagingCenter.Subscribe<bool>(this, "isIntersitialAddClosed", (sender) =>
            {
                result = sender;
                InterstialAdStatus = false;

                // The ad view is cleared and the home-ad record flag is reset only when the closed
                // message carries true.
                if (result)
                {
                    AdMobInterstitialService adMobIntrst = new AdMobInterstitialService();
                    // base.OnDisappearing is called a second time, this time from inside the
                    // message handler.
                    base.OnDisappearing();
                    MessagingCenter.Instance.Send<object, string>(this, "SetAdViewA", null);

                    AdMobServices.IsHomeAddScreenRecordFound = false;
                }
            });
        }

        private async void All_packageButton(object sender, EventArgs e)
        {
            try
            {
                // Every PopupValues field is set before CustomPopup is called, which implies the
                // popup reads them from these static values.
                PopupValues.RoundRectData = App.Current.Resources["CollectionHorizontalFrameStyle"] as RoundRectData;
                listView.SelectedItem = GenericValues.ResetListSelectItem;
                sampleViewPOPUP.IsOpen = false;
                PopupValues.DialogHeightRequest = 280;
                PopupValues.DialogWidthRequest = 300;
                PopupValues.GotFontSize = 15;
                PopupValues.Title = TranslateExtension.GetValueFromDic("TvpackageActive");
                PopupValues.Statement = "MAX_STREAMS_REACHED";
                OtherMethodClass.CustomPopup();

                // The order is: clear stored packages, request packages from the service, clear
                // stored live games, then save again from the cached products. No connectivity
                // check is made here.
                _ = App.Database.DeleteTvPackageDataAsync();
                _ = PackageServices.GetTvPackageAsync();
                _ = App.Database.DeleteAllLivegameAsync();
                // If OnAppearing never filled serverProducts, this loop throws and the catch below
                // sets the billing flag to false.
                foreach (var item in serverProducts)
                {
                    TvPackage tvPackage;
                    // This uses the same title match as OnAppearing, so the button texts and the
                    // saved rows come out the same as there.
                    if (item.Title == GeneralSettings.TalvaLor_30days_Package + "(ValsaRios.TV)")
                    {
                        btn_3day.Text = TranslateExtension.GetValueFromDic("TvpackageBasic") + " " + "(" + item.Price + ")";
                        tvPackage = new TvPackage();
                        tvPackage.Package = "BASIC_30DAY_PACKAGE";
                        tvPackage.IsBuyed = false;
                        tvPackage.Price = item.Price;
                        _ = App.Database.SaveTvPackageAsync(tvPackage);
                    }
                    else if (item.Title == GeneralSettings.TalvaLor_laurels_Package + "(ValsaRios.TV)")
                    {
                        btn_3Premium.Text = TranslateExtension.GetValueFromDic("TvpackagePremium") + " " + "(" + item.Price + ")";
                        tvPackage = new TvPackage();
                        tvPackage.Package = "PREMIUM_PACKAGE";
                        tvPackage.IsBuyed = false;
                        tvPackage.Price = item.Price;
                        _ = App.Database.SaveTvPackageAsync(tvPackage);
                    }
                }
            }
            catch
            {
                GeneralSettings.IsInAppBillingConnected = false;
            }
        }

        private async void BasicPackage_Clicked(object sender, EventArgs e)
        {
            // Both click handlers set the same popup style and differ only in the package string
            // they pass to PurchaseProcess.
            PopupValues.RoundRectData = App.Current.Resources["CollectionHorizontalFrameStyle"] as RoundRectData;
            PurchaseProcess("BASIC_30DAY_PACKAGE");
        }

        private async void PremiumPackage_Clicked(object sender, EventArgs e)
        {
            PopupValues.RoundRectData = App.Current.Resources["CollectionHorizontalFrameStyle"] as RoundRectData;
            PurchaseProcess("PREMIUM_PACKAGE");
        }

        /// <summary>
        /// This and CreateSecondLastgameCharacterTemplate build identical cells, because both wrap
        /// BuildLastgameCharacterCell.
        /// </summary>
        private DataTemplate CreateFirstLastgameCharacterTemplate()
        {
            return new DataTemplate(BuildLastgameCharacterCell);
        }

        private DataTemplate CreateSecondLastgameCharacterTemplate()
        {
            return new DataTemplate(BuildLastgameCharacterCell);
        }

        /// <summary>
        /// The DataTemplate calls this once for each cell it creates, giving a bold white label
        /// inside a gray frame inside a padded StackLayout.
        /// </summary>
        private static object BuildLastgameCharacterCell()
        {
            var characterLabel = new Label
            {
                Margin = new Thickness(5, 0, 5, 0),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                FontSize = 16,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The binding path is resolved against each cell's BindingContext, so every item needs
            // a LastgameCharacter property.
            characterLabel.SetBinding(Label.TextProperty, "LastgameCharacter");

            var characterFrame = new Frame
            {
                BackgroundColor = Color.Gray,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                Padding = new Thickness(2),
                Content = characterLabel
            };
            Grid.SetColumn(characterFrame, 0);
            Grid.SetRow(characterFrame, 0);

            var cellLayout = new StackLayout
            {
                Padding = new Thickness(1)
            };
            cellLayout.Children.Add(characterFrame);

            return new ViewCell
            {
                View = cellLayout
            };
        }
    }
}

/*
 * A page that sells a one-time in-app purchase. Tapping the buy button runs MakePurchase.
 * MakePurchase checks billing support, picks a product id for the platform, connects to the
 * billing service, looks up the product, requests the purchase and shows a two-second toast with
 * the outcome. Each call opens its own billing connection and closes it again, so repeated taps
 * each connect and disconnect separately.
 */
using TalvaLor.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.InAppBilling;
using Acr.UserDialogs;
using Plugin.InAppBilling.Abstractions;

namespace TalvaLor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveAds : ContentPage
    {
        public RemoveAds()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler is async void, so no caller observes its completion; MakePurchase catches
        /// its own exceptions once it has entered its try block.
        /// </summary>
        async void Button_Clicked_buy(object sender, EventArgs e)
        {
            await MakePurchase();
        }




        /// <summary>
        /// Returns false when billing is unsupported, when the connection fails, or when a purchase
        /// exception has an error not matched in the switch below; every other path returns true.
        /// </summary>
        public async Task<bool> MakePurchase()
        {
            if (!CrossInAppBilling.IsSupported)
            {
                return false;
            }


            var productId = new[] { "talvalor_remove_ads_1year_1" };
            // The iOS store uses a different product id, so on iOS the array is replaced before
            // lookup.
            if (Device.RuntimePlatform == "iOS")
            {
                productId = new[] { "XXX" };
            }

            var billing = Plugin.InAppBilling.CrossInAppBilling.Current;

            // Everything from connecting onward sits in this try so that the finally block always
            // disconnects. An empty product lookup makes First() throw, and the general Exception
            // handler catches it.
            try
            {
                // Connect to the billing service
                if (!await billing.ConnectAsync(ItemType.InAppPurchase))
                {
                    // Returning here still runs the finally block, so DisconnectAsync is called
                    // even when connecting failed.
                    return false;
                }

                // Try to find the item (e.g. remove_ads)
                var purchasedItem = (await billing.GetProductInfoAsync(ItemType.InAppPurchase, productId)).First();

                //build a developer payload string (usually the uniquer user name or id)
                var userNameOrId = "useremailhere" + purchasedItem.ProductId;

                // The payload joins a fixed prefix with the product id and is sent to the store
                // along with the purchase request.
                var result = await CrossInAppBilling.Current.PurchaseAsync(purchasedItem.ProductId, ItemType.InAppPurchase, userNameOrId);
                // A null result is shown to the user as not purchased.
                if (result == null)
                {
                    UserDialogs.Instance.Toast(new ToastConfig("NOT Purchased") { Duration = TimeSpan.FromSeconds(2), Position = ToastPosition.Bottom });
                    return true;
                }
                else
                {
                    UserDialogs.Instance.Toast(new ToastConfig("Purchased") { Duration = TimeSpan.FromSeconds(2), Position = ToastPosition.Bottom });
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // Stays empty for any PurchaseError not listed in the switch, which sends the
                // method down the false return below.
                var message = string.Empty;

                //Let's try to get more information about the error and provide a friendlier answer to the customer
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message = "Currently the app store seems to be unavailble. Try again later.";
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = "Billing seems to be unavailable, please try again later.";
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = "Payment seems to be invalid, please try again.";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = "Payment does not seem to be enabled/allowed, please try again.";
                        break;
                }
                if (string.IsNullOrWhiteSpace(message))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                //Something else has gone wrong
                _ = "Issue connecting: " + ex;
            }
            finally
            {
                // Runs on every exit from the try, including the early return and after either
                // catch block.
                await billing.DisconnectAsync();
            }

            return true; //the purchasing is finished
        }
    }
}

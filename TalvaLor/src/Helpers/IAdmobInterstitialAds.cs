/*
 * Contract for showing an interstitial ad by id, returning an awaitable Task.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TalvaLor.Helpers
{
    public interface IAdmobInterstitialAds
    {
        Task Display(string adId);
    }
}

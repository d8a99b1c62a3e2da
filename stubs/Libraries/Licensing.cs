// Stand-in for Syncfusion.Licensing (SyncfusionLicenseProvider) and for the Syncfusion namespace the app only
// imports (Syncfusion.SfBusyIndicator.XForms).
using System.Diagnostics;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        // A licence check: no key is accepted here, so nothing becomes licensed and the controls run as an
        // unlicensed trial, whatever key the app passes.
        public static void RegisterLicense(string licenseKey)
        {
            Debug.WriteLine("Syncfusion licence key not accepted; the controls run unlicensed.");
        }
    }
}

namespace Syncfusion.SfBusyIndicator.XForms
{
    internal static class Placeholder
    {
    }
}

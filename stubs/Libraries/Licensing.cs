// Stand-in for Syncfusion.Licensing (SyncfusionLicenseProvider) and for the Syncfusion namespaces the app only
// imports (Syncfusion.XForms.Buttons, Syncfusion.SfBusyIndicator.XForms).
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

namespace Syncfusion.XForms.Buttons
{
    internal static class Placeholder
    {
    }
}

namespace Syncfusion.SfBusyIndicator.XForms
{
    internal static class Placeholder
    {
    }
}

namespace BareBoneTemplatev2.Helpers
{
    // Stand-in for a namespace of another project (BareBoneTemplatev2) that one app file imports and never uses.
    internal static class Placeholder
    {
    }
}

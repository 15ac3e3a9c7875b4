// Stand-in for the Xceed SmartUI for .NET library (Xceed.SmartUI.Licenser), which cannot be had here:
// it keeps the key the program hands it. The stand-in has no licence check of its own.
namespace Xceed.SmartUI
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}

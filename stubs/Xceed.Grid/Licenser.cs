// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Licenser), which cannot be had here:
// it keeps the key the program hands it. The stand-in grid has no licence check of its own.
namespace Xceed.Grid
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}

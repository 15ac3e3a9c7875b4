// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.EnteringEditEventHandler).
namespace Xceed.Grid
{
    public delegate void EnteringEditEventHandler(object sender, EnteringEditEventArgs e);
}

// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.CreateControlMode), which cannot be had here:
// whether a cell editor makes its control anew for each edit (Template) or keeps one (SingleInstance).
namespace Xceed.Grid
{
    public enum CreateControlMode
    {
        SingleInstance,
        Template
    }
}

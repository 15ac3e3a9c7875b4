namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// A data row (template) of an extended grid.
    /// </summary>
    public class ExtendedDataRow : global::Xceed.Grid.DataRow
    {
    }
}

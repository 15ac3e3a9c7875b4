namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// A data cell of an extended grid's rows.
    /// </summary>
    public class ExtendedDataCell : global::Xceed.Grid.DataCell
    {
    }
}

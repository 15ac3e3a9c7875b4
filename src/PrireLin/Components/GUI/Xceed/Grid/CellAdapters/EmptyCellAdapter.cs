/*
 * Leaves the assigned cell with a null value, so it shows nothing.
 */
namespace PrireLin.Components.GUI.Xceed.Grid.CellAdapters
{
    /// <summary>A cell that shows nothing.</summary>
    public class EmptyCellAdapter : CellAdapterBase
    {
        protected override void UpdateCell()
        {
            AssignedCell.Value = null;
        }
    }
}

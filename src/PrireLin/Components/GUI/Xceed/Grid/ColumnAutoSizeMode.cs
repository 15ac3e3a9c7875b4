namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// Which column of an extended grid takes the width left over.
    /// </summary>
    public enum ColumnAutoSizeMode
    {
        /// <summary>The AutoSizeColumn while it is the last visible column.</summary>
        LastVisibleColumn,

        /// <summary>The AutoSizeColumn wherever it stands.</summary>
        MaxAvailable,

        /// <summary>The AutoSizeColumn as wide as its widest cell text (of all rows).</summary>
        AllRecords,

        /// <summary>The same as MaxAvailable: every column keeps its width except the AutoSizeColumn.</summary>
        AllExceptOne = MaxAvailable,

        /// <summary>The auto-size column keeps its own width.</summary>
        None,

        Fill = MaxAvailable,
        FillWidth = MaxAvailable,
        FillAvailableSpace = MaxAvailable,
        FillAvailableWidth = MaxAvailable,
        FillWithinAvailableSize = MaxAvailable,
        FillHeight = MaxAvailable,
        ColumnFirstFill = MaxAvailable,
        FlexibleColumn = MaxAvailable,
        ControlWidth = MaxAvailable,
        AllColumnsExceptAutoSizeColumn = MaxAvailable,
        StackingSize = MaxAvailable,
        UpdateResize = MaxAvailable,

        ExpandContents = AllRecords,
        AllRows = AllRecords,
        CellsAndHeader = AllRecords,
        AutoSizeByCharacters = AllRecords
    }
}

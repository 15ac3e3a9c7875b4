using PrireLin.Components.GUI.Xceed.Grid;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>
    /// A data row of a Codia grid; its DataPath lies below the grid's path, its cells' below it.
    /// </summary>
    public class CodiaRow : ExtendedDataRow, IDataPathProvider
    {
        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        private string _label;

        /// <summary>The text of the row's label column.</summary>
        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                foreach (global::Xceed.Grid.Cell cell in Cells)
                {
                    if (((CodiaCell)cell).ParentColumn is LabelColumn)
                    {
                        cell.Value = value;
                    }
                }
            }
        }

        public CodiaGrid Grid { get; internal set; }

        /// <summary>The provider of the path the row's path lies below (its grid).</summary>
        public IDataPathProvider RootPathProvider
        {
            get { return Grid; }
        }

        private GridElementVisibilityController _rowController;

        /// <summary>Shows the row only while its data says so; the grid connects it when the GUI starts.</summary>
        public GridElementVisibilityController RowController
        {
            get { return _rowController; }
            set
            {
                _rowController = value;
                if (value != null)
                {
                    value.Element = this;
                }
            }
        }

        public DataPath FullDataPath
        {
            get
            {
                DataPath gridPath = Grid != null ? Grid.FullDataPath : null;
                if (gridPath == null)
                {
                    return DataPath;
                }
                return DataPath != null ? gridPath.Append(DataPath) : gridPath;
            }
        }

        public CodiaCell this[global::Xceed.Grid.Column column]
        {
            get { return (CodiaCell)Cells[column.FieldName]; }
        }

        public CodiaCell this[string fieldName]
        {
            get { return (CodiaCell)Cells[fieldName]; }
        }

        protected override global::Xceed.Grid.DataRow CreateInstance()
        {
            return new CodiaRow();
        }

        protected override global::Xceed.Grid.Cell CreateCell(string fieldName)
        {
            CodiaCell cell = new CodiaCell();
            cell.Initialize(fieldName);
            return cell;
        }
    }
}

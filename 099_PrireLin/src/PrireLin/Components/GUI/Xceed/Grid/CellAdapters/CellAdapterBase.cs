using System.Windows.Forms;

namespace PrireLin.Components.GUI.Xceed.Grid.CellAdapters
{
    /// <summary>
    /// Decides what a grid cell shows and how it is edited; assigned to one cell.
    /// </summary>
    public abstract class CellAdapterBase
    {
        private ExtendedDataCell _assignedCell;

        /// <summary>The cell the adapter works for; setting it lets the adapter fill the cell.</summary>
        public virtual ExtendedDataCell AssignedCell
        {
            get { return _assignedCell; }
            set
            {
                _assignedCell = value;
                if (value != null)
                {
                    UpdateCell();
                }
            }
        }

        public virtual bool IsDefaultHorizontalAlignmentDefined
        {
            get { return false; }
        }

        public virtual global::Xceed.Grid.HorizontalAlignment DefaultHorizontalAlignment
        {
            get { return global::Xceed.Grid.HorizontalAlignment.Left; }
        }

        /// <summary>Puts the adapter's current content into the assigned cell.</summary>
        protected virtual void UpdateCell()
        {
        }
    }
}

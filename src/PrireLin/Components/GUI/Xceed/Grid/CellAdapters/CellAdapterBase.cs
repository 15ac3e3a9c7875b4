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

        /// <summary>The tooltip of the cell for the event (null: none).</summary>
        public virtual NativeControls.AdvancedTooltip.ITooltipTemplate GetTooltip(NativeControls.AdvancedTooltip.TooltipEvent ttEvent)
        {
            return null;
        }

        /// <summary>Adds the identifiers of the accessible objects inside the cell (none of its own).</summary>
        public virtual void GetAccessibleObjects(System.Collections.Specialized.StringCollection objectIdentifiers)
        {
        }

        /// <summary>The accessible object inside the cell of the identifier (null: unknown).</summary>
        public virtual object GetAccessibleObject(string objectIdentifier)
        {
            return null;
        }

        /// <summary>Places the tooltip at the assigned cell's grid, below it.</summary>
        protected void AlignTooltipTemplateToCell(NativeControls.AdvancedTooltip.TooltipTemplate template)
        {
            template.PositioningControl = _assignedCell == null || _assignedCell.ParentRow == null ? null : _assignedCell.ParentRow.GridControl;
            template.Position = NativeControls.AdvancedTooltip.TooltipPosition.BottomLeft;
        }
    }
}

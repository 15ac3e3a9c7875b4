using System;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>
    /// A cell adapter of a Codia grid: its data type adapters take their data below the cell's
    /// path, and each change of their value refills the cell.
    /// </summary>
    public abstract class CodiaCellAdapterBase : CellAdapterBase
    {
        /// <summary>The data type adapters the cell's content comes from.</summary>
        public abstract DataTypeAdapterBaseBase[] DataTypeAdapters { get; }

        public override global::PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell AssignedCell
        {
            get { return base.AssignedCell; }
            set
            {
                CodiaCell cell = value as CodiaCell;
                foreach (DataTypeAdapterBaseBase adapter in DataTypeAdapters)
                {
                    if (adapter.RootPathProvider == null)
                    {
                        adapter.RootPathProvider = cell;
                    }
                    adapter.ValueChanged -= AdapterValueChanged;
                    adapter.ValueChanged += AdapterValueChanged;
                }
                base.AssignedCell = value;
            }
        }

        private void AdapterValueChanged(object sender, EventArgs e)
        {
            if (AssignedCell != null)
            {
                UpdateCell();
            }
        }
    }
}

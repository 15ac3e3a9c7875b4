using System;
using System.Collections.Specialized;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>
    /// A cell adapter of a Codia grid: its data type adapters take their data below the cell's
    /// path, and each change of their value refills the cell. An adapter of a cell outside a
    /// Codia grid is connected by the control manager (RegisterManageableControl) and
    /// disconnected with UnregisterManageableControl.
    /// </summary>
    public abstract class CodiaCellAdapterBase : CellAdapterBase, IManagedControlContainer
    {
        /// <summary>Connects the data type adapters to the GUI's data.</summary>
        public void Initialize(IControlManager controlManager, IInteractionManager interact, IInformationManager info, IResourceManager resMan)
        {
            IDataManager dataManager = controlManager as IDataManager;
            foreach (DataTypeAdapterBaseBase adapter in DataTypeAdapters)
            {
                adapter.Initialize(dataManager, resMan);
            }
        }

        public void Release(ReleaseReason reason)
        {
            foreach (DataTypeAdapterBaseBase adapter in DataTypeAdapters)
            {
                adapter.Release();
            }
        }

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

        /// <summary>The cell's tooltip: the help of its data type adapters (none while they have none).</summary>
        public virtual ITooltipTemplate GetTooltip(TooltipEvent ttEvent)
        {
            string help = string.Empty;
            foreach (DataTypeAdapterBaseBase adapter in DataTypeAdapters)
            {
                DataTypeAdapterBase valueAdapter = adapter as DataTypeAdapterBase;
                if (valueAdapter != null && !string.IsNullOrEmpty(valueAdapter.Help))
                {
                    help = valueAdapter.Help;
                    break;
                }
            }
            if (help.Length == 0)
            {
                return null;
            }
            TooltipTemplate template = TooltipTemplate.CreateByEvent(ttEvent, help);
            AlignTooltipTemplateToCell(template);
            return template;
        }

        /// <summary>Adds the identifiers of the objects inside the cell (none by default).</summary>
        public virtual void GetAccessibleObjects(StringCollection objectIdentifiers)
        {
        }

        /// <summary>The object inside the cell of that identifier, or null if the cell knows none.</summary>
        public virtual object GetAccessibleObject(string objectIdentifier)
        {
            return null;
        }

        /// <summary>Places the tooltip below the cell's grid.</summary>
        protected void AlignTooltipTemplateToCell(TooltipTemplate template)
        {
            CodiaCell cell = AssignedCell as CodiaCell;
            CodiaRow row = cell == null ? null : cell.ParentRow as CodiaRow;
            template.PositioningControl = row == null ? null : row.Grid;
            template.Position = TooltipPosition.BottomLeft;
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

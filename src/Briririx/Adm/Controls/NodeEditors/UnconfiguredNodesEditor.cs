/*
 * Shows the session's unconfigured nodes in a grid with Address, Active and LAS columns, and
 * offers five buttons that run device management commands on them. Initialize must run before
 * commands are used: it stores the control manager, creates and registers the five command
 * adapters, and loads the column titles and LAS image. Observer updates reach ObserverValueChanged
 * in three kinds: the node list and two flags. The list update edits rows in place by address,
 * drops rows missing from the latest list and sets per-button flags. UpdateCommandButtonState
 * merges those flags with command and parameter states after every list update, command state
 * change and control state change.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using AdvancedTooltip = PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.Xceed;
using PrireLin.Components.GUI.Xceed.Grid;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

using Briririx.DataTypes;

namespace Briririx.Adm.Controls.NodeEditors
{
	[ApplicationControlLicensed(true)]
	public class UnconfiguredNodesEditor : ParameterControlBase, IManagedControlContainer
    {
        /// <summary>
        /// Set in Initialize and cleared in Release; RegisterCommands registers the adapters with
        /// it, so it must be set before that call.
        /// </summary>
        private IControlManager controlManager;

		/// <summary>
		/// These stay null until Initialize calls RegisterCommands; UpdateCommandButtonState reads
		/// every one of them, so it must not run earlier.
		/// </summary>
		CommandAdapter addDeviceCommand, addAllActiveDevicesCommand, addAllDevicesCommand;
        CommandAdapter removeInactiveDeviceCommand, removeAllInactiveDevicesCommand;

        /// <summary>
        /// These values are the client references of the two extra subscriptions, matched against
        /// updateEvent.ClientReference; they must differ from the main observer reference handled
        /// in ObserverValueChanged.
        /// </summary>
        private enum SubscriptionId : int { FieldbusTypeIsFF = 0, ProtocolRevisionIs5 = 1 }
        /// <summary>
        /// Incremented once per list update and stamped into each listed row's Tag; after the
        /// update any row whose Tag differs was not in the list. For example, after the third
        /// update the value is 3, and a row last seen in update 2 still holds 2 and is removed.
        /// </summary>
        private int updateRevision = 0;
        /// <summary>
        /// Both start false, so the LAS column stays hidden until both subscriptions have reported
        /// applicable.
        /// </summary>
        private bool fieldbusTypeIsFF = false;
        private bool protocolRevisionIs5 = false;

        /// <summary>
        /// These start true, so before the first list update only the command and parameter states
        /// decide enablement. addDeviceButtonEnabled also governs the add-all button, and
        /// removeInactiveDeviceButtonEnabled governs both remove buttons.
        /// </summary>
        private bool addDeviceButtonEnabled = true;
        private bool addAllActiveDevicesButtonEnabled = true;
        private bool removeInactiveDeviceButtonEnabled = true;

        /// <summary>
        /// Null until Initialize loads it, so a LAS node reported before then gets an empty cell.
        /// </summary>
        private Bitmap lasImage;

        /// <summary>
        /// Maps each node ADDRESS, as received and before the int conversion, to the DataRow
        /// showing it; replaced wholesale after each list update.
        /// </summary>
        private Hashtable knownIndeces = new Hashtable();

        private AdvancedPanel panelContent;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private ExtendedDataCell celldataRowTemplate1column1;
        private ColumnManagerCell cellcolumnManagerRow1column3;
        private ExtendedDataCell celldataRowTemplate1column3;
        private Column columnAddress;
        private Column columnActive;
        private AdvancedPanel panelGridBorder;
        private AdvancedButton buttonAddSelectedDevice;
        private ExtendedGridControl gridUnconfiguredNodes;
        private AdvancedButton buttonAddAllActiveDevices;
        private AdvancedButton buttonAddAllDevices;
        private ExtendedDataRow dataRowTemplate;
        private AdvancedButton buttonRemoveInactiveDevice;
        private AdvancedButton buttonRemoveAllInactiveDevices;
        /// <summary>
        /// Hidden by InitializeComponent; only ObserverValueChanged makes it visible, when both
        /// flags hold.
        /// </summary>
        private Column columnIsLAS;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private ExtendedDataCell celldataRowTemplatecolumn1;
        private System.ComponentModel.IContainer components;
        private AdvancedPanel advancedPanel1;

        public UnconfiguredNodesEditor()
        {
            // The grid licence key is set before InitializeComponent constructs any grid objects.
            Xceed.Grid.Licenser.LicenseKey = Licenses.GetLicense(typeof(Xceed.Grid.Licenser));

            InitializeComponent();
            // The viewer is set after InitializeComponent, which assigns null to this column's
            // CellViewerManager.
            columnIsLAS.CellViewerManager = new GrayscaleImageViewer();

            // The OR mask forces flag value 16 on and the AND mask, built from the complement of
            // 512, forces that value off in the parameter state's device model flags.
            parameterState.DeviceModelFlagsORMask  = (ParameterStateImplementation.DeviceModelFlags)16;
            parameterState.DeviceModelFlagsANDMask = ~(ParameterStateImplementation.DeviceModelFlags)512;
            
			// All five buttons share GetLocalTooltip, which chooses the text by comparing the
			// control reference it receives.
			tooltipControlClient.AddTooltipControl(this.buttonAddAllActiveDevices, new AdvancedTooltip.GetTooltipDelegate(this.GetLocalTooltip));
			tooltipControlClient.AddTooltipControl(this.buttonAddAllDevices, new AdvancedTooltip.GetTooltipDelegate(this.GetLocalTooltip));
			tooltipControlClient.AddTooltipControl(this.buttonAddSelectedDevice, new AdvancedTooltip.GetTooltipDelegate(this.GetLocalTooltip));
			tooltipControlClient.AddTooltipControl(this.buttonRemoveAllInactiveDevices, new AdvancedTooltip.GetTooltipDelegate(this.GetLocalTooltip));
			tooltipControlClient.AddTooltipControl(this.buttonRemoveInactiveDevice, new AdvancedTooltip.GetTooltipDelegate(this.GetLocalTooltip));
        }
        
        /// <summary>
        /// The control only displays a list and issues commands; it has no editable value, so reads
        /// return null and writes throw.
        /// </summary>
        public override object Value
		{
            get { return null; }
			set { throw new InvalidOperationException("Setting value is not allowed!"); }
		}

		protected override void AddObserver(Observer parameterObserver)
		{
            // The main observer path is extended so the control receives the session's
            // unconfigured node list, which ObserverValueChanged expects as a GenericListValue of
            // NodesShortListItem.
            parameterObserver[-2147483647].DataPath = parameterObserver[-2147483647].DataPath.Append(new DataPath("SessionUnconfiguredNodesShortList"));
            // Updates from these subscriptions arrive with ClientReference equal to the enum
            // values; only their Flags.IsApplicable is read, to decide LAS column visibility.
            parameterObserver.AddSubscription((int)SubscriptionId.FieldbusTypeIsFF, new DataPath("Management.FieldbusTypeIsFF"));
            parameterObserver.AddSubscription((int)SubscriptionId.ProtocolRevisionIs5, new DataPath("DeviceIdentification.SupportsAdmRevision5"));

            // These four subscriptions are removed, so their updates no longer reach this control
            // and ObserverValueChanged handles only the list and the two flags.
            parameterObserver.RemoveSubscription(-2147483644);
            parameterObserver.RemoveSubscription(-2147483646);
            parameterObserver.RemoveSubscription(-2147483645);
            parameterObserver.RemoveSubscription(-2147483643);
        }

		protected override Control GetEditControl()
		{
            // The base class treats the grid as the edit control.
            return gridUnconfiguredNodes;
		}

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.UserDefined;
        }
    
		protected override void ResetControl()
		{
            // The address map is cleared with the rows so no later update tries to edit a row that
            // is gone.
            gridUnconfiguredNodes.DataRows.Clear();
            knownIndeces.Clear();
		}
    
		protected override void ControlStateChanged(bool enabled, bool readOnly)
		{
			// Editing the grid is allowed only when the control is enabled and not read-only; the
			// buttons apply the same rule through parameterState.
			gridUnconfiguredNodes.Enabled = enabled && !readOnly;
            // Commands are created only in Initialize, so a state change arriving before that must
            // not touch them; addDeviceCommand serves as the marker that all five exist.
            if (addDeviceCommand != null) UpdateCommandButtonState();
		}

		/// <summary>
		/// Dispatches on ClientReference; an update with any other reference is ignored. The out
		/// flag is false on every path.
		/// </summary>
		protected override void ObserverValueChanged(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
		{
			validationParamaterChanged = false;

            // The LAS column is shown only when both subscriptions report applicable; each branch
            // recomputes the combined condition because the two updates may arrive in either
            // order.
            if (updateEvent.ClientReference == (int)SubscriptionId.FieldbusTypeIsFF)
            {
                // Turn of LAS column for other types than FF
                fieldbusTypeIsFF = updateEvent.Flags.IsApplicable;
                if (columnIsLAS != null) columnIsLAS.Visible = fieldbusTypeIsFF && protocolRevisionIs5;
            }
            else if (updateEvent.ClientReference == (int)SubscriptionId.ProtocolRevisionIs5)
            {
                // Turn of LAS column for protocol revision other than 5 ( Only device identity rev. 5 supports LinkType and IsLAS attributes )
                protocolRevisionIs5 = updateEvent.Flags.IsApplicable;
                if (columnIsLAS != null) columnIsLAS.Visible = fieldbusTypeIsFF && protocolRevisionIs5;
            }   
            else if (updateEvent.ClientReference == -2147483647)
            {
				// An unexpected value type is reported through DbC.Fail; if that returns, the cast
				// below yields null and reading Value fails.
				if (!(updateEvent.Value is BrinoLin.BasicDataTypes.GenericListValue<NodesShortListItem>))
				    DbC.Fail(this, "updateEvent has a wrong DataType for this type of control!");

                // This counter is to remove disappeared entries from this control
                updateRevision++;

                // Both are set inside the loop, so with an empty list both stay false and both
                // related buttons are disabled.
                bool existsInActiveNode = false;
                bool existsActiveNode = false;
				// With an empty list the loop does nothing, every existing row keeps an older Tag
				// and is removed below, and the add buttons are disabled.
				NodesShortListItem[] nodesShortListItems = (updateEvent.Value as BrinoLin.BasicDataTypes.GenericListValue<NodesShortListItem>).Value;
                // Built fresh for this update so it holds only the addresses listed now.
                Hashtable newKnownIndeces = new Hashtable();
                // Rows are reused by address: a node already shown is edited in place, so a
                // refresh keeps the current row and its selection instead of rebuilding the grid.
                // Each address must appear at most once per update, because Hashtable.Add on
                // newKnownIndeces throws on a duplicate key.
                for (int i = 0; i < nodesShortListItems.Length; i++)
                {
                    DataRow dataRow;
                    // The lookup uses the raw ADDRESS value, the same key stored in
                    // newKnownIndeces below.
                    if (knownIndeces.Contains(nodesShortListItems[i].ADDRESS))
                    {
                        dataRow = knownIndeces[nodesShortListItems[i].ADDRESS] as DataRow;
                        dataRow.BeginEdit();
                    }
                    else
                    {
                        dataRow = gridUnconfiguredNodes.DataRows.AddNew();
                    }
                    
                    // Set current counter to be able to remove disappeared entries from this control
                    dataRow.Tag = updateRevision;

					// The address is stored as int to match the column's declared type, so the
					// grid sorts addresses numerically.
					dataRow.Cells["Address"].Value = Convert.ToInt32(nodesShortListItems[i].ADDRESS);
					// The bool goes straight into the Active column, which was initialised with
					// type bool.
					dataRow.Cells["DeviceActive"].Value = nodesShortListItems[i].STATUS.NodeActive;

                    if (nodesShortListItems[i].STATUS.IsLAS)
                        dataRow.Cells["DeviceIsLAS"].Value = lasImage;
                    else
                        dataRow.Cells["DeviceIsLAS"].Value = null;

                    // The LAS cell shows only an image or nothing, so its state is also given as
                    // text for accessibility tools.
                    dataRow.Cells["DeviceIsLAS"].AccessibleDescription = string.Format("IsLAS={0}", nodesShortListItems[i].STATUS.IsLAS.ToString());

                    // EndEdit is called for new and existing rows alike; only reused rows were
                    // opened with BeginEdit here.
                    dataRow.EndEdit();
                    
                    // Update for next roundtrip
                    newKnownIndeces.Add(nodesShortListItems[i].ADDRESS, dataRow);

                    // Allow/disallow button actions
                    if (nodesShortListItems[i].STATUS.NodeActive) existsActiveNode = true;
                    else existsInActiveNode =  true;
                }

                // Update for next roundtrip
                knownIndeces.Clear();
                // The map is swapped rather than merged, so only addresses present in the latest
                // list can be reused; a node that disappears and later returns gets a new row.
                knownIndeces = newKnownIndeces;

                // Allow/disallow button action
				addDeviceButtonEnabled =  nodesShortListItems.Length > 0;
                // Example: a list with one active and one inactive node enables all three flags; a
                // list of only inactive nodes keeps Add all active disabled, while the add and
                // remove flags stay true.
                addAllActiveDevicesButtonEnabled = existsActiveNode;
                removeInactiveDeviceButtonEnabled = existsInActiveNode;

                // Update buttons
				UpdateCommandButtonState();
                
                // Remove entries disappeared from this control
                for (int i = gridUnconfiguredNodes.DataRows.Count - 1; i >= 0; i--)
                {
                    DataRow dataRow = gridUnconfiguredNodes.DataRows[i];
                    // Walking from the end keeps the indices of rows not yet visited stable while
                    // rows are removed. Example: at revision 5, rows tagged 5, 4 and 5 leave the
                    // middle one removed. The unboxing cast expects an int Tag, which every row
                    // added or reused in the loop above receives.
                    if ((int) dataRow.Tag != updateRevision) dataRow.Remove();
                }
            }
		}

        /// <summary>
        /// Nothing here is editable, so the content is always reported valid and data-type
        /// compliant.
        /// </summary>
        protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
		{
            isValid = true;
            isDataTypeCompliant = true;
		}

		protected override CaptionLabelOptions DefaultLabelSettings
		{
			get
			{
				// The base settings are taken first so that only visibility differs from the
				// default.
				CaptionLabelOptions captionLabelOptions = base.DefaultLabelSettings;
				// The standard caption label is hidden; the grid's column titles serve as
				// captions.
				captionLabelOptions.Visible = false;
				return captionLabelOptions;
			}
		}

		/// <summary>
		/// Registration of auxiliary CommandAdapters
		/// </summary>
		private void RegisterCommands()
		{
			// Each command path is appended to this control's full data path, so the commands act
			// on the same device as the listed nodes.
			addDeviceCommand = new CommandAdapter(FullDataPath.Append(new DataPath("Management.AddConfiguredNodeFromUnconfiguredByAddress")), RootPathProvider);
			// Every adapter sends state changes to one shared handler and property changes to a
			// handler tied to its own button.
			addDeviceCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
            addDeviceCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(AddDeviceCommand_CommandPropertyChanged);
            
			addAllActiveDevicesCommand = new CommandAdapter(FullDataPath.Append(new DataPath("Management.AddAllActiveUnconfiguredNodesToConfiguration")), RootPathProvider);
			addAllActiveDevicesCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
			addAllActiveDevicesCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(AddAllActiveDevicesCommand_CommandPropertyChanged);

            addAllDevicesCommand = new CommandAdapter(FullDataPath.Append(new DataPath("Management.AddAllUnconfiguredNodesToConfiguration")), RootPathProvider);
			addAllDevicesCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
			addAllDevicesCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(AddAllDevicesCommand_CommandPropertyChanged);

            removeInactiveDeviceCommand = new CommandAdapter(FullDataPath.Append(new DataPath("Management.RemoveInactiveUnconfiguredNode")), RootPathProvider);
			removeInactiveDeviceCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
			removeInactiveDeviceCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(RemoveInactiveDeviceCommand_CommandPropertyChanged);

            removeAllInactiveDevicesCommand = new CommandAdapter(FullDataPath.Append(new DataPath("Management.RemoveAllInactiveUnconfiguredNodes")), RootPathProvider);
			removeAllInactiveDevicesCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
			removeAllInactiveDevicesCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(RemoveAllInactiveDevicesCommand_CommandPropertyChanged);

            // Register IManageableControls at parameterControlManager
            controlManager.RegisterManageableControl(addDeviceCommand);
            controlManager.RegisterManageableControl(addAllActiveDevicesCommand);
            controlManager.RegisterManageableControl(addAllDevicesCommand);
            controlManager.RegisterManageableControl(removeInactiveDeviceCommand);
            controlManager.RegisterManageableControl(removeAllInactiveDevicesCommand);
		}

		/// <summary>
		/// A state change in any of the five commands recomputes all five buttons.
		/// </summary>
		private void DeviceCommand_CommandStateChanged(object sender, CommandStateChangedEventArgs e)
		{
            UpdateCommandButtonState();
		}

		/// <summary>Updates ui buttons depending on the command and parameter states</summary>
		private void UpdateCommandButtonState()
		{
            // All five buttons share one visibility and one enablement: if any command is hidden
            // or disabled, every button is hidden or disabled. The per-button flags from the last
            // list update can only narrow enablement further.
            bool buttonVisible = addDeviceCommand.IsVisible && addAllActiveDevicesCommand.IsVisible && addAllDevicesCommand.IsVisible
                && removeInactiveDeviceCommand.IsVisible && removeAllInactiveDevicesCommand.IsVisible;

            // Example: all commands enabled and the parameter enabled but read-only gives false,
            // so every button is disabled whatever the list flags say.
            bool buttonEnabled = addDeviceCommand.IsEnabled && addAllActiveDevicesCommand.IsEnabled && addAllDevicesCommand.IsEnabled
                && removeInactiveDeviceCommand.IsEnabled && removeAllInactiveDevicesCommand.IsEnabled
                && parameterState.IsEnabled && !parameterState.IsReadOnly;
			
            buttonAddSelectedDevice.Visible = buttonVisible;
			// Add selected depends only on the list being non-empty, not on whether a row is
			// current; the click handler checks the current row.
			buttonAddSelectedDevice.Enabled = buttonEnabled && addDeviceButtonEnabled;

            buttonAddAllActiveDevices.Visible = buttonVisible;
			buttonAddAllActiveDevices.Enabled = buttonEnabled && addAllActiveDevicesButtonEnabled;

            buttonAddAllDevices.Visible = buttonVisible;
            // Add all shares the non-empty-list flag with Add selected.
            buttonAddAllDevices.Enabled = buttonEnabled && addDeviceButtonEnabled;

            buttonRemoveInactiveDevice.Visible = buttonVisible;
			buttonRemoveInactiveDevice.Enabled = buttonEnabled && removeInactiveDeviceButtonEnabled;

            buttonRemoveAllInactiveDevices.Visible = buttonVisible;
            // Both remove buttons share the flag that at least one inactive node was listed.
            buttonRemoveAllInactiveDevices.Enabled = buttonEnabled && removeInactiveDeviceButtonEnabled;
		}

		/// <summary>
		/// Caption and tooltip text come from the command's properties; the tooltip text is kept in
		/// the button's Tag, which GetLocalTooltip reads.
		/// </summary>
		private void AddDeviceCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
		{
            // One property id sets the caption and another the tooltip text; any other id is
            // ignored. The value must be a GenericValueBase of LocalizedString, or the cast throws
            // InvalidCastException.
            if (e.Id == -2147483646)
                buttonAddSelectedDevice.Text = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
            else if (e.Id == -2147483644)
			    buttonAddSelectedDevice.Tag  = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
		}

		/// <summary>
		/// Same id-to-property mapping as for the add-selected button, applied to Add all active.
		/// </summary>
		private void AddAllActiveDevicesCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
		{
			if (e.Id == -2147483646)
                buttonAddAllActiveDevices.Text = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
            else if (e.Id == -2147483644)
                buttonAddAllActiveDevices.Tag = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
		}

		/// <summary>
		/// Same mapping, applied to Add all.
		/// </summary>
		private void AddAllDevicesCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
		{
			if (e.Id == -2147483646)
                buttonAddAllDevices.Text = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
			else if (e.Id == -2147483644)
                buttonAddAllDevices.Tag = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
		}

		/// <summary>
		/// Same mapping, applied to Remove selected.
		/// </summary>
		private void RemoveInactiveDeviceCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
		{
            if (e.Id == -2147483646)
                buttonRemoveInactiveDevice.Text = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
            else if (e.Id == -2147483644)
                buttonRemoveInactiveDevice.Tag = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
		}

		/// <summary>
		/// Same mapping, applied to Remove all inactive.
		/// </summary>
		private void RemoveAllInactiveDevicesCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
		{
            if (e.Id == -2147483646)
                buttonRemoveAllInactiveDevices.Text = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
            else if (e.Id == -2147483644)
                buttonRemoveAllInactiveDevices.Tag = resourceManager.GetString(((BrinoLin.BasicDataTypes.GenericValueBase<BrinoLin.Infrastructure.Localization.LocalizedString>) e.Value).Value);
		}


		private void buttonAddSelectedDevice_Click(object sender, System.EventArgs e)
		{
            // The click acts only when the current row is a data row; the address cell's text is
            // passed as the command argument.
            if (gridUnconfiguredNodes.CurrentRow != null && gridUnconfiguredNodes.CurrentRow is DataRow)
            {
                DataRow row = gridUnconfiguredNodes.CurrentRow as DataRow;
				// The Address cell holds an int, so ToString passes its decimal text, for example
				// 17 becomes "17".
				addDeviceCommand.ExecuteCommand(row.Cells["Address"].Value.ToString());
            }
		}

        private void buttonAddAllActiveDevices_Click(object sender, System.EventArgs e)
        {
			// This command takes no argument and acts on every matching node, so an empty argument
			// array is passed.
			addAllActiveDevicesCommand.ExecuteCommand(new string[] {});
        }

        private void buttonAddAllDevices_Click(object sender, System.EventArgs e)
        {
			// Like Add all active, this command runs with an empty argument array.
			addAllDevicesCommand.ExecuteCommand(new string[] {});
        }

		private void buttonRemoveInactiveDevice_Click(object sender, System.EventArgs e)
		{
			// Same current-row check as the add-selected click; the row's Active value is not
			// checked, so the command receives the selected address whether the node is active or
			// not.
			if (gridUnconfiguredNodes.CurrentRow != null && gridUnconfiguredNodes.CurrentRow is DataRow)
            {
                DataRow row = gridUnconfiguredNodes.CurrentRow as DataRow;
				// The address is sent as text in the same way as for Add selected.
				removeInactiveDeviceCommand.ExecuteCommand(row.Cells["Address"].Value.ToString());
            }
		}

        private void buttonRemoveAllInactiveDevices_Click(object sender, System.EventArgs e)
        {
            // Runs with an empty argument array; which nodes it affects is decided by the command
            // itself.
            removeAllInactiveDevicesCommand.ExecuteCommand(new string[] { });
        }


        #region Tooltip

		/// <summary>
		/// Each button's tooltip is its Tag text, filled when the command reports the matching
		/// property. Before that Tag is null and ToString would throw.
		/// </summary>
		public PrireLin.Components.GUI.NativeControls.AdvancedTooltip.ITooltipTemplate GetLocalTooltip(object control, PrireLin.Components.GUI.NativeControls.AdvancedTooltip.TooltipEvent ttEvent)
		{
			// Convert.ToString turns a null Tag into an empty string, so a button whose command
			// has not yet reported its tooltip property gets empty text.
			TooltipTemplate tooltip = new TooltipTemplate();
            if (control == this.buttonAddAllActiveDevices) tooltip.Text = Convert.ToString(this.buttonAddAllActiveDevices.Tag);
            else if (control == this.buttonAddAllDevices) tooltip.Text = Convert.ToString(this.buttonAddAllDevices.Tag);
            else if (control == this.buttonAddSelectedDevice) tooltip.Text = Convert.ToString(this.buttonAddSelectedDevice.Tag);
            else if (control == this.buttonRemoveAllInactiveDevices) tooltip.Text = Convert.ToString(this.buttonRemoveAllInactiveDevices.Tag);
            else if (control == this.buttonRemoveInactiveDevice) tooltip.Text = Convert.ToString(this.buttonRemoveInactiveDevice.Tag);
			// A control other than the five buttons gets the template with its text left unset.
			return tooltip;
		}

		#endregion

		#region IManagedControlContainer Members
		/// <summary>
		/// RegisterCommands needs the control manager, so the field is set first. The LAS image
		/// loaded here is used only by list updates received after this point.
		/// </summary>
		public void Initialize(IControlManager controlManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
		{
			// Stored before RegisterCommands because that method registers the adapters with this
			// manager.
			this.controlManager = controlManager;

			RegisterCommands();

			// Column titles come from the resourceManager argument, while the LAS image below is
			// read through the control's own resourceManager field.
			columnIsLAS.Title = resourceManager.GetString("NodeEditors", "UnconfiguredNodeEditor.ColumnDeviceIsLAS.Title", "967b33c0-d061-43c2-a303-3b3cdc75c6b1", "LAS", "Title text for the column.");
			columnAddress.Title = resourceManager.GetString("NodeEditors", "UnconfiguredNodeEditor.ColumnDeviceAddress.Title", "942ae43d-1a76-4495-ab55-77d32414ffc3", "Address", "Title text for the column.");
			columnActive.Title = resourceManager.GetString("NodeEditors", "UnconfiguredNodeEditor.ColumnDeviceActive.Title", "e8922015-a6b6-4bd6-ba2a-7588937b648b", "Active", "Title text for the column.");
            // Loaded after RegisterCommands; list updates already received keep empty LAS cells
            // until the next update writes the image.
            lasImage = this.resourceManager.GetImage("Briririx.Adm.DeviceStatus.Images", "DeviceStatus.IsLinkActiveScheduler",  "39a21b49-9e10-4bf2-8bca-484cb561bcdd");
		}

		/// <summary>
		/// Only the manager reference is dropped; command adapters and their event handlers stay
		/// attached.
		/// </summary>
		void IManagedControlContainer.Release(ReleaseReason reason)
		{
            // A later Initialize would set this again and RegisterCommands would create five new
            // adapters, replacing the field references.
            controlManager = null;
		}
		#endregion

        /// <summary>
        /// The grid can take selection only while it holds rows, which keeps an empty grid from
        /// holding a current row.
        /// </summary>
        private void gridUnconfiguredNodes_DataRowsChanged(object sender, System.EventArgs e)
        {
          gridUnconfiguredNodes.CanSelect = gridUnconfiguredNodes.DataRows.Count > 0;              
        }

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on explicit disposal; the base class runs
			// in both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a content panel fills the control; the grid sits in a bordered panel
		/// filling the space left of a button panel docked right. The three add buttons dock to the
		/// top and start disabled; the two remove buttons dock to the bottom. The grid allows one
		/// selection, sorts by Address ascending and wires DataRowsChanged to the selection
		/// handler. All three columns are read-only, and the template cells cannot become current.
		/// The LAS column starts hidden at visible index 0 with its viewer cleared, which the
		/// constructor replaces.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelContent = new AdvancedPanel();
			this.panelGridBorder = new AdvancedPanel();
			this.gridUnconfiguredNodes = new ExtendedGridControl();
			this.columnAddress = new Column();
			this.columnActive = new Column();
			this.columnIsLAS = new Column();
			this.dataRowTemplate = new ExtendedDataRow();
			this.celldataRowTemplate1column1 = new ExtendedDataCell();
			this.celldataRowTemplate1column3 = new ExtendedDataCell();
			this.celldataRowTemplatecolumn1 = new ExtendedDataCell();
			this.groupByRow1 = new GroupByRow();
			this.columnManagerRow1 = new ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new ColumnManagerCell();
			this.cellcolumnManagerRow1column3 = new ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new ColumnManagerCell();
			this.advancedPanel1 = new AdvancedPanel();
			this.buttonRemoveInactiveDevice = new AdvancedButton();
			this.buttonAddAllDevices = new AdvancedButton();
			this.buttonAddAllActiveDevices = new AdvancedButton();
			this.buttonAddSelectedDevice = new AdvancedButton();
			this.buttonRemoveAllInactiveDevices = new AdvancedButton();
			this.panelContent.SuspendLayout();
			this.panelGridBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridUnconfiguredNodes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.advancedPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.panelGridBorder);
			this.panelContent.Controls.Add(this.advancedPanel1);
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Location = new Point(182, 0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new Size(370, 231);
			this.panelContent.TabIndex = 0;
			// 
			// panelGridBorder
			// 
			this.panelGridBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelGridBorder.Controls.Add(this.gridUnconfiguredNodes);
			this.panelGridBorder.Dock = DockStyle.Fill;
			this.panelGridBorder.Location = new Point(0, 0);
			this.panelGridBorder.Name = "panelGridBorder";
			this.panelGridBorder.Size = new Size(202, 231);
			this.panelGridBorder.TabIndex = 0;
			// 
			// gridUnconfiguredNodes
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridUnconfiguredNodes, true);
			this.gridUnconfiguredNodes.AutoSizeColumn = this.columnAddress;
			this.gridUnconfiguredNodes.AutoSizeColumnMode = (ColumnAutoSizeMode)1;
			this.gridUnconfiguredNodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridUnconfiguredNodes.Columns.Add(this.columnAddress);
			this.gridUnconfiguredNodes.Columns.Add(this.columnActive);
			this.gridUnconfiguredNodes.Columns.Add(this.columnIsLAS);
			this.gridUnconfiguredNodes.DataRowTemplate = this.dataRowTemplate;
			this.gridUnconfiguredNodes.Dock = DockStyle.Fill;
			this.gridUnconfiguredNodes.FixedColumnSplitter.Visible = false;
			this.gridUnconfiguredNodes.FixedHeaderRows.Add(this.groupByRow1);
			this.gridUnconfiguredNodes.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridUnconfiguredNodes.HideSelection = true;
			this.gridUnconfiguredNodes.Location = new Point(0, 0);
			this.gridUnconfiguredNodes.Name = "gridUnconfiguredNodes";
			this.gridUnconfiguredNodes.RowSelectorPane.Visible = false;
			this.gridUnconfiguredNodes.SelectionBackColor = SystemColors.Window;
			this.gridUnconfiguredNodes.SelectionForeColor = SystemColors.WindowText;
			this.gridUnconfiguredNodes.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridUnconfiguredNodes.Size = new Size(200, 229);
			this.gridUnconfiguredNodes.SortedColumns.AddRange(new Column[] { this.columnAddress });
			this.gridUnconfiguredNodes.TabIndex = 0;
			this.gridUnconfiguredNodes.DataRowsChanged += new System.EventHandler(this.gridUnconfiguredNodes_DataRowsChanged);
			// 
			// columnAddress
			// 
			this.columnAddress.CellEditorManager = null;
			this.columnAddress.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
			this.columnAddress.ReadOnly = true;
			this.columnAddress.SortDirection = SortDirection.Ascending;
			this.columnAddress.VisibleIndex = 1;
			this.columnAddress.Width = 95;
			this.columnAddress.Initialize("Address", typeof(int));
			// 
			// columnActive
			// 
			this.columnActive.CellEditorManager = null;
			this.columnActive.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this.columnActive.ReadOnly = true;
			this.columnActive.SortDirection = SortDirection.None;
			this.columnActive.Title = "Active";
			this.columnActive.VisibleIndex = 2;
			this.columnActive.Width = 65;
			this.columnActive.Initialize("DeviceActive", typeof(bool));
			// 
			// columnIsLAS
			// 
			this.columnIsLAS.BackColor = SystemColors.Control;
			this.columnIsLAS.CellViewerManager = null;
			this.columnIsLAS.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this.columnIsLAS.ReadOnly = true;
			this.columnIsLAS.Title = "LAS";
			this.columnIsLAS.Visible = false;
			this.columnIsLAS.VisibleIndex = 0;
			this.columnIsLAS.Width = 40;
			this.columnIsLAS.Initialize("DeviceIsLAS", typeof(Bitmap));
			// 
			// dataRowTemplate
			// 
			this.dataRowTemplate.BackColor = SystemColors.Control;
			this.dataRowTemplate.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate.Cells.Add(this.celldataRowTemplate1column3);
			this.dataRowTemplate.Cells.Add(this.celldataRowTemplatecolumn1);
			this.celldataRowTemplate1column1.CanBeCurrent = false;
			this.celldataRowTemplate1column1.Initialize("Address");
			this.celldataRowTemplate1column3.CanBeCurrent = false;
			this.celldataRowTemplate1column3.Initialize("DeviceActive");
			this.celldataRowTemplatecolumn1.CanBeCurrent = false;
			this.celldataRowTemplatecolumn1.Initialize("DeviceIsLAS");
			// 
			// groupByRow1
			// 
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.cellcolumnManagerRow1column1.Initialize("Address");
			this.cellcolumnManagerRow1column3.Initialize("DeviceActive");
			this.cellcolumnManagerRow1column11.Initialize("DeviceIsLAS");
			// 
			// advancedPanel1
			// 
			this.advancedPanel1.Controls.Add(this.buttonRemoveInactiveDevice);
			this.advancedPanel1.Controls.Add(this.buttonAddAllDevices);
			this.advancedPanel1.Controls.Add(this.buttonAddAllActiveDevices);
			this.advancedPanel1.Controls.Add(this.buttonAddSelectedDevice);
			this.advancedPanel1.Controls.Add(this.buttonRemoveAllInactiveDevices);
			this.advancedPanel1.Dock = DockStyle.Right;
			this.advancedPanel1.Location = new Point(210, 0);
			this.advancedPanel1.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.advancedPanel1.Name = "advancedPanel1";
			this.advancedPanel1.Size = new Size(160, 231);
			this.advancedPanel1.TabIndex = 6;
			// 
			// buttonRemoveInactiveDevice
			// 
			this.buttonRemoveInactiveDevice.Dock = DockStyle.Bottom;
			this.buttonRemoveInactiveDevice.Location = new Point(0, 147);
			this.buttonRemoveInactiveDevice.Name = "buttonRemoveInactiveDevice";
			this.buttonRemoveInactiveDevice.Size = new Size(160, 40);
			this.buttonRemoveInactiveDevice.TabIndex = 4;
			this.buttonRemoveInactiveDevice.Text = "Remove selected (inactive) Field Device";
			this.buttonRemoveInactiveDevice.Click += new System.EventHandler(this.buttonRemoveInactiveDevice_Click);
			// 
			// buttonAddAllDevices
			// 
			this.buttonAddAllDevices.Dock = DockStyle.Top;
			this.buttonAddAllDevices.Enabled = false;
			this.buttonAddAllDevices.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonAddAllDevices.Location = new Point(0, 88);
			this.buttonAddAllDevices.Name = "buttonAddAllDevices";
			this.buttonAddAllDevices.Size = new Size(160, 40);
			this.buttonAddAllDevices.TabIndex = 3;
			this.buttonAddAllDevices.Text = "Add all Field Devices";
			this.buttonAddAllDevices.Click += new System.EventHandler(this.buttonAddAllDevices_Click);
			// 
			// buttonAddAllActiveDevices
			// 
			this.buttonAddAllActiveDevices.Dock = DockStyle.Top;
			this.buttonAddAllActiveDevices.Enabled = false;
			this.buttonAddAllActiveDevices.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonAddAllActiveDevices.Location = new Point(0, 44);
			this.buttonAddAllActiveDevices.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonAddAllActiveDevices.Name = "buttonAddAllActiveDevices";
			this.buttonAddAllActiveDevices.Size = new Size(160, 40);
			this.buttonAddAllActiveDevices.TabIndex = 2;
			this.buttonAddAllActiveDevices.Text = "Add all active Field Devices";
			this.buttonAddAllActiveDevices.Click += new System.EventHandler(this.buttonAddAllActiveDevices_Click);
			// 
			// buttonAddSelectedDevice
			// 
			this.buttonAddSelectedDevice.Dock = DockStyle.Top;
			this.buttonAddSelectedDevice.Enabled = false;
			this.buttonAddSelectedDevice.ImageAlign = ContentAlignment.MiddleLeft;
			this.buttonAddSelectedDevice.Location = new Point(0, 0);
			this.buttonAddSelectedDevice.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonAddSelectedDevice.Name = "buttonAddSelectedDevice";
			this.buttonAddSelectedDevice.Size = new Size(160, 40);
			this.buttonAddSelectedDevice.TabIndex = 1;
			this.buttonAddSelectedDevice.Text = "Add selected Field Device";
			this.buttonAddSelectedDevice.Click += new System.EventHandler(this.buttonAddSelectedDevice_Click);
			// 
			// buttonRemoveAllInactiveDevices
			// 
			this.buttonRemoveAllInactiveDevices.Dock = DockStyle.Bottom;
			this.buttonRemoveAllInactiveDevices.Location = new Point(0, 191);
			this.buttonRemoveAllInactiveDevices.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.buttonRemoveAllInactiveDevices.Name = "buttonRemoveAllInactiveDevices";
			this.buttonRemoveAllInactiveDevices.Size = new Size(160, 40);
			this.buttonRemoveAllInactiveDevices.TabIndex = 5;
			this.buttonRemoveAllInactiveDevices.Text = "Remove all inactive Field Devices";
			this.buttonRemoveAllInactiveDevices.Click += new System.EventHandler(this.buttonRemoveAllInactiveDevices_Click);
			// 
			// UnconfiguredNodesEditor
			// 
			this.Controls.Add(this.panelContent);
			this.Name = "UnconfiguredNodesEditor";
			this.Size = new Size(552, 231);
			this.panelContent.ResumeLayout(false);
			this.panelGridBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridUnconfiguredNodes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.advancedPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

	}
}

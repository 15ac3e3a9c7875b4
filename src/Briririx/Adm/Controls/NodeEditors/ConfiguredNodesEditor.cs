/*
 * Shows a device's configured nodes in an Xceed-based grid and runs add, remove-selected and, in
 * online mode, remove-all-inactive commands through command adapters. The OnlineOperation flag
 * must be set before the GUI framework initializes the control, because it decides which columns
 * are built, which subscriptions AddObserver adds, whether the third command is registered and how
 * the buttons are laid out. The framework then calls OnInitialize to build and title the columns,
 * and Initialize to register the commands and the grid with the control manager. Command state and
 * title/description events flow back into button visibility, enabling, text and tooltips. Grid
 * rows are bound to indexed data paths; on reset they are hidden and cached for reuse rather than
 * removed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;

using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.Xceed.Grid;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Grid.Collections;


namespace Briririx.Adm.Controls.NodeEditors
{
	/// <summary>
	/// ConfiguredNodesEditor is a control for wrapping the ConfiguredNodes of the device through an advanced data grid.
	/// This control is used by the ConfiguredNodeEditorDialog.
    /// The Class is derived from the ParameterControlBase and overrides the relevant Methods and Properties of this Class.
	/// </summary>
    public class ConfiguredNodesEditor : ParameterControlBase, IManagedControlContainer, IManageableControl
	{
        /// <summary>
        /// Keys for the extra online-mode subscriptions; AddObserver casts each member to int to
        /// register it.
        /// </summary>
        private enum SubscriptionId { DiagImages, FieldbusTypeIsFF, ProtocolRevisionIs5 }


        /// <summary>
        /// Designer-created child controls, built and laid out by InitializeComponent.
        /// </summary>
        private AdvancedPanel panelContent;
        private AdvancedButton buttonAddNewFieldDevice;
        private AdvancedButton buttonDeleteFieldDevice;
        private AdvancedButton buttonDeleteInactiveFieldDevices;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private TextEditor textEditor1;
        private ImageViewer imageViewer1;
        private CodiaGrid gridConfiguredDevices;
        private IContainer components;
        private AdvancedPanel panelCommands;

        /// <summary>
        /// Set by Initialize and cleared by Release; RegisterCommands dereferences it, so it must
        /// be set before commands are registered.
        /// </summary>
        private IControlManager controlManager = null;
        /// <summary>
        /// Created by RegisterCommands; UpdateCommandButtonState reads it, so ControlStateChanged
        /// uses its null state to tell whether commands exist yet.
        /// </summary>
        private CommandAdapter addDeviceCommand = null;
        private CommandAdapter deleteDeviceCommand = null;
        /// <summary>
        /// Created only in online mode, so only the online branch of UpdateCommandButtonState may
        /// read it.
        /// </summary>
        private CommandAdapter deleteInactiveDevicesCommand;
        /// <summary>
        /// Extra gate ANDed into the delete button's enabled state; the constructor sets it to
        /// true.
        /// </summary>
        private bool deleteDeviceButtonEnabled;
        /// <summary>
        /// Extra gate ANDed into the remove-inactive button's enabled state; the constructor sets
        /// it to true.
        /// </summary>
        private bool deleteInactiveDevicesButtonEnabled;
        /// <summary>
        /// Image column, created only in online mode by CreateConfiguredDevicesGrid.
        /// </summary>
        private Xceed.Grid.Column columnConfiguredDeviceIsLAS;
        private CodiaColumn columnConfiguredDeviceAddress;
        private CodiaColumn columnConfiguredDeviceTag;
        /// <summary>
        /// Image column, created only in online mode; placed last in the column order.
        /// </summary>
        private Xceed.Grid.Column columnConfiguredDeviceStatus;

		/// <summary>
		/// Emptied by ResetControl whenever the grid contents are reset.
		/// </summary>
		private Hashtable knownIndeces;

        // For updating Images
        private int updateRevision = 0;
		/// <summary>
		/// Created empty in the constructor.
		/// </summary>
		private Hashtable diagnosticImages;

		// For Row Caching
		private ArrayList cachedRows;

		// Initialization
        private bool onlineOperation = false;
        /// <summary>
        /// Read once when the columns are built: the LAS column is visible only if this and
        /// protocolRevisionIs5 are both true at that moment.
        /// </summary>
        private bool fieldbusTypeIsFF = false;
        private bool protocolRevisionIs5 = false;
        /// <summary>
        /// Distance from the bottom of panelContent to the top of the delete button as laid out by
        /// the designer, used to restore that position in online mode.
        /// </summary>
        private int initialDeleteDeviceButtonBottomSpacing;

        /// <summary>
        /// Loaded by OnInitialize from the device status image resources.
        /// </summary>
        private Bitmap lasImage;

        /// <summary>
        /// This function overrides the System.Windows.Forms.Control.Dispose method
        /// </summary>
        /// <param name="disposing">The Control is disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method initializes all components which should be displayed by this control
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new AdvancedPanel();
            this.gridConfiguredDevices = new CodiaGrid();
            this.panelCommands = new AdvancedPanel();
            this.buttonDeleteInactiveFieldDevices = new AdvancedButton();
            this.buttonAddNewFieldDevice = new AdvancedButton();
            this.buttonDeleteFieldDevice = new AdvancedButton();
            this.numericViewer1 = new NumericViewer();
            this.numericEditor1 = new NumericEditor();
            this.textEditor1 = new TextEditor();
            this.imageViewer1 = new ImageViewer();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfiguredDevices)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.gridConfiguredDevices);
            this.panelContent.Controls.Add(this.panelCommands);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(182, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(370, 200);
            this.panelContent.TabIndex = 0;
            // 
            // gridConfiguredDevices
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridConfiguredDevices, true);
            this.gridConfiguredDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridConfiguredDevices.Location = new System.Drawing.Point(0, 0);
            this.gridConfiguredDevices.Name = "gridConfiguredDevices";
            this.gridConfiguredDevices.Size = new System.Drawing.Size(202, 200);
            this.gridConfiguredDevices.TabIndex = 0;
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonAddNewFieldDevice);
            this.panelCommands.Controls.Add(this.buttonDeleteFieldDevice);
            this.panelCommands.Controls.Add(this.buttonDeleteInactiveFieldDevices);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelCommands.Location = new System.Drawing.Point(210, 0);
            this.panelCommands.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(160, 200);
            this.panelCommands.TabIndex = 4;
            // 
            // buttonDeleteInactiveFieldDevices
            // 
            this.buttonDeleteInactiveFieldDevices.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDeleteInactiveFieldDevices.Enabled = false;
            this.buttonDeleteInactiveFieldDevices.Location = new System.Drawing.Point(0, 160);
            this.buttonDeleteInactiveFieldDevices.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.buttonDeleteInactiveFieldDevices.Name = "buttonDeleteInactiveFieldDevices";
            this.buttonDeleteInactiveFieldDevices.Size = new System.Drawing.Size(160, 40);
            this.buttonDeleteInactiveFieldDevices.TabIndex = 3;
            this.buttonDeleteInactiveFieldDevices.Text = "Remove all inactive Field Devices";
            this.buttonDeleteInactiveFieldDevices.Click += new System.EventHandler(this.buttonDeleteInactiveFieldDevices_Click);
            // 
            // buttonAddNewFieldDevice
            // 
            this.buttonAddNewFieldDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonAddNewFieldDevice.Enabled = false;
            this.buttonAddNewFieldDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddNewFieldDevice.Location = new System.Drawing.Point(0, 0);
            this.buttonAddNewFieldDevice.Name = "buttonAddNewFieldDevice";
            this.buttonAddNewFieldDevice.Size = new System.Drawing.Size(160, 40);
            this.buttonAddNewFieldDevice.TabIndex = 1;
            this.buttonAddNewFieldDevice.Text = "Add new Field Device";
            this.buttonAddNewFieldDevice.Click += new System.EventHandler(this.buttonAddNewFieldDevice_Click);
            // 
            // buttonDeleteFieldDevice
            // 
            this.buttonDeleteFieldDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonDeleteFieldDevice.Enabled = false;
            this.buttonDeleteFieldDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteFieldDevice.Location = new System.Drawing.Point(0, 116);
            this.buttonDeleteFieldDevice.Name = "buttonDeleteFieldDevice";
            this.buttonDeleteFieldDevice.Size = new System.Drawing.Size(160, 40);
            this.buttonDeleteFieldDevice.TabIndex = 2;
            this.buttonDeleteFieldDevice.Text = "Remove selected Field Device";
            this.buttonDeleteFieldDevice.Click += new System.EventHandler(this.buttonDeleteFieldDevice_Click);
            // 
            // numericEditor1
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // ConfiguredNodesEditor
            // 
            this.Controls.Add(this.panelContent);
            this.Name = "ConfiguredNodesEditor";
            this.Size = new System.Drawing.Size(552, 200);
            this.panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridConfiguredDevices)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// This constructor sets properties and provides initialization of components.
        /// </summary>
		public ConfiguredNodesEditor()
		{
            // Both gates start open, so the delete buttons follow the command state alone until
            // one is changed.
            deleteDeviceButtonEnabled = true;
            deleteInactiveDevicesButtonEnabled = true;
			knownIndeces   = new Hashtable();
			diagnosticImages = new Hashtable();
			cachedRows = new ArrayList();

			// The grid license key is assigned before InitializeComponent constructs the grid.
			Xceed.Grid.Licenser.LicenseKey = PrireLin.Components.GUI.Xceed.Licenses.GetLicense(typeof(Xceed.Grid.Licenser));
            
			// Builds the child controls; every later step in the constructor reads controls it
			// creates.
			InitializeComponent();

			// The grid will display a colored border [in red] in all cells that have unsaved data.
			gridConfiguredDevices.StateSummarizer = this;
			// The grid resolves its relative data paths against this control's root path.
			gridConfiguredDevices.RootPathProvider = this;

            // With the designer sizes the panel is 200 high and the delete button's top is 116, so
            // the stored spacing is 84.
            initialDeleteDeviceButtonBottomSpacing = panelContent.Height - buttonDeleteFieldDevice.Top;

            // Runs the setter while no data manager exists, so it does not throw; it hides the
            // remove-inactive button and moves the delete button to the bottom.
            OnlineOperation = false;

            // All three buttons share GetLocalTooltip, which picks the text by comparing the
            // control argument.
            tooltipControlClient.AddTooltipControl(this.buttonAddNewFieldDevice, new GetTooltipDelegate(GetLocalTooltip));
            tooltipControlClient.AddTooltipControl(this.buttonDeleteFieldDevice, new GetTooltipDelegate(GetLocalTooltip));
            tooltipControlClient.AddTooltipControl(this.buttonDeleteInactiveFieldDevices, new GetTooltipDelegate(GetLocalTooltip));


        }

        /// <summary>
        /// This property set the function type of this control
        /// </summary>
        [Category("Codia Settings")]
        [DefaultValue(false)]
        public bool OnlineOperation
        {
            get
            {
                return onlineOperation;
            }

            set
            {
                // A non-null dataManager means the framework has already initialized the control;
                // the mode then cannot change, because columns, subscriptions and commands were
                // built for the old mode.
                if (dataManager != null)
                {
                    throw new InvalidOperationException("This property can only be set until control gets initialized by GUI Framework!");
                }

                onlineOperation = value;

                // Only online mode offers the remove-inactive button.
                buttonDeleteInactiveFieldDevices.Visible = onlineOperation;
                if (onlineOperation)
                {
                    // Restores the designer spacing, leaving room below for the remove-inactive
                    // button: with a 200 high panel, 200 - 84 gives a top of 116.
                    buttonDeleteFieldDevice.Top = panelContent.Height - initialDeleteDeviceButtonBottomSpacing;
                }
                else
                {
                    // Puts the delete button flush with the bottom: with a 200 high panel and a 40
                    // high button, the top becomes 160.
                    buttonDeleteFieldDevice.Top = panelContent.Height - buttonDeleteFieldDevice.Height;
                }
            }
        }

        /// <summary>
        /// This method creates the grid, sets the column titles and loads the images
        /// </summary>
        protected override void OnInitialize()
        {
            // The base initialization runs first, so that later steps can rely on what it sets up.
            base.OnInitialize ();

            // Columns must exist before InitializeConfiguredDevicesGrid sets their titles.
            CreateConfiguredDevicesGrid();
            InitializeConfiguredDevicesGrid();
            // The last argument is the identifier passed to the resource manager along with the
            // resource set and key.
            lasImage   = resourceManager.GetImage("Briririx.Adm.DeviceStatus.Images", "DeviceStatus.IsLinkActiveScheduler", "6abc137e-1639-47a6-bfe6-cde82b72b3bd");
		}
     
        /// <summary>
        /// The value of this control. Getting it always returns null, setting it is not allowed.
        /// The Method is override the property Value of the Base class
        /// </summary>
		public override object Value
		{
			// The control shows a list of rows bound through their own data paths, so there is no
			// single value to return.
			get
			{
				// Our source data is not only one value - return null
				return null;
			}

			set
			{
                // Any attempt to set the value throws, so callers must not assign it.
                throw new InvalidOperationException("Setting value is not allowed!");
			}
		}


        /// <summary>
        /// This method adds the observers to the parameter.
        /// </summary>
        /// <param name="parameterObserver">Observer to the parameter.</param>
        protected override void AddObserver(Observer parameterObserver)
		{
            // Retargets the main value subscription from the parameter itself to its
            // ConfiguredNodesShortList child.
            parameterObserver[Id.Value].DataPath = parameterObserver[Id.Value].DataPath.Append(new DataPath("ConfiguredNodesShortList"));
            // These subscriptions are added only in online mode, and their ids come from the
            // SubscriptionId enum.
            if (onlineOperation)
            {
                parameterObserver.AddSubscription((int)SubscriptionId.DiagImages, new DataPath("General.DiagnosticState.EnumerationList"));
                parameterObserver.AddSubscription((int)SubscriptionId.FieldbusTypeIsFF, new DataPath("Management.FieldbusTypeIsFF"));
                parameterObserver.AddSubscription((int)SubscriptionId.ProtocolRevisionIs5, new DataPath("DeviceIdentification.SupportsAdmRevision5"));
            }
            // Drops the standard subscriptions for enumeration values, name, tag and number, which
            // this control does not display.
            parameterObserver.RemoveSubscription(Id.EnumerationValues);
            parameterObserver.RemoveSubscription(Id.Name);
            parameterObserver.RemoveSubscription(Id.ParameterTag);
            parameterObserver.RemoveSubscription(Id.Number);
        }
        
        /// <summary>
        /// This method return the edit control
        /// </summary>
        /// <returns>Returns always "gridConfiguredDevices"</returns>
		protected override System.Windows.Forms.Control GetEditControl()
		{
			// The grid is the editing surface that the base class treats as this parameter's
			// control.
			return gridConfiguredDevices;
		}

        /// <summary>
        /// This method return the type of the edit control.
        /// </summary>
        /// <returns>Returns always Grid</returns>
		protected override ParameterControlType GetEditControlType()
		{
            // Tells the base class that the edit control is a grid, so it is not handled as a
            // single-value editor.
            return ParameterControlType.Grid;
		}

        
        /// <summary>
        /// This method resets the control.
        /// </summary>
        protected override void ResetControl()
		{
			// Clears the index table before the rows are recycled.
			knownIndeces.Clear();

            // Runs from the last data row down to the first, so the first row is cached last and
            // is handed out first. For example, with visible rows 0, 1 and 2 the cache holds 2, 1,
            // 0 and the next add pops row 0.
            for (int i = gridConfiguredDevices.InnerGridControl.DataRows.Count - 1; i >= 0; i--)
            {
                Xceed.Grid.DataRow dataRow = gridConfiguredDevices.InnerGridControl.DataRows[i];
                if (dataRow.Visible)
                {
                    // The row stays in the grid, hidden and unbound, so AddNewConfiguredDeviceRow
                    // can rebind it without creating a new one.
                    dataRow.Visible = false;
                    (dataRow as CodiaRow).DataPathValid = false;
                    cachedRows.Add(dataRow);
                }
            }
        }


        /// <summary>
        /// This method is called when the control state changes.
        /// </summary>
        /// <param name="enabled">The state if the control is enabled.</param>
        /// <param name="readOnly">The state if the control is read only.</param>
        protected override void ControlStateChanged (bool enabled, bool readOnly)
		{
            // The grid takes input only when the control is enabled and not read-only.
            gridConfiguredDevices.Enabled = enabled && !readOnly;

            // Commands are created only by Initialize; before that UpdateCommandButtonState would
            // dereference null adapters.
            if (addDeviceCommand != null)
            {
                UpdateCommandButtonState();
            }
        }


        /// <summary>
        /// This method validates the content of the grid.
        /// </summary>
        /// <param name="isValid">The state for validation.</param>
        /// <param name="isDataTypeCompliant">The state if the content is DataType compliant.</param>
        protected override void ValidateContent (out bool isValid, out bool isDataTypeCompliant)
		{
			// Both flags are always true; grid cells are not checked here.
			isValid = true;
			isDataTypeCompliant = true;
		}

		
        /// <summary>
        /// Default Labelsettings for the configured nodes grid.
        /// </summary>
        protected override CaptionLabelOptions DefaultLabelSettings
		{
			get
			{
                // Starts from the base settings and only hides the caption label, because the grid
                // is shown without a caption.
                CaptionLabelOptions captionLabelOptions = base.DefaultLabelSettings;
                captionLabelOptions.Visible = false;
                return captionLabelOptions;
			}
		}
        
        /// <summary>
        /// This function registers the commands.
        /// </summary>
        private void RegisterCommands()
        {
            // Command paths are appended to this control's full data path, and the adapters
            // resolve them through this control as root path provider.
            addDeviceCommand = new CommandAdapter(this.FullDataPath.Append(new DataPath("Management.AddConfiguredNode")), this.RootPathProvider);
            addDeviceCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
            addDeviceCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(AddDeviceCommand_CommandPropertyChanged);

            deleteDeviceCommand = new CommandAdapter(this.FullDataPath.Append(new DataPath("Management.RemoveConfiguredNodeByAddress")), this.RootPathProvider);
            deleteDeviceCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
            deleteDeviceCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(DeleteDeviceCommand_CommandPropertyChanged);
            // The remove-inactive command exists only in online mode, which keeps it in step with
            // the online branch of UpdateCommandButtonState.
            if (onlineOperation)
            {
                deleteInactiveDevicesCommand = new CommandAdapter(this.FullDataPath.Append(new DataPath("Management.RemoveAllInactiveConfiguredNodes")), this.RootPathProvider);
                deleteInactiveDevicesCommand.CommandStateChanged += new CommandStateChangedEventHandler(DeviceCommand_CommandStateChanged);
                deleteInactiveDevicesCommand.CommandPropertyChanged += new BaseSubscriptionValueChangedEventHandler(DeleteInactiveDevicesCommand_CommandPropertyChanged);
                controlManager.RegisterManageableControl(deleteInactiveDevicesCommand);
            }

            // Registering with the control manager lets these adapters start receiving state and
            // property changes.
            controlManager.RegisterManageableControl(addDeviceCommand);
            controlManager.RegisterManageableControl(deleteDeviceCommand);
        }

        /// <summary>
        /// This method is called when the state of the command changes.
        /// </summary>
        /// <param name="sender">The command object.</param>
        /// <param name="e">The new command state.</param>
        private void DeviceCommand_CommandStateChanged(object sender, CommandStateChangedEventArgs e)
        {
            // Every command shares this handler, so any single state change re-evaluates all
            // buttons together.
            UpdateCommandButtonState();
        }

        /// <summary>
        /// This method updates the command button state
        /// </summary>
        private void UpdateCommandButtonState ()
        {
            bool visible;
            bool enabled;

            // In online mode all three commands feed one shared state: if, for example, the
            // remove-inactive command reports disabled, the add and delete buttons are disabled as
            // well.
            if (onlineOperation)
            {
                visible = addDeviceCommand.IsVisible && deleteDeviceCommand.IsVisible && deleteInactiveDevicesCommand.IsVisible;
                // Buttons are enabled only when every command is enabled and the parameter is
                // enabled and not read-only.
                enabled = addDeviceCommand.IsEnabled && deleteDeviceCommand.IsEnabled && deleteInactiveDevicesCommand.IsEnabled && parameterState.IsEnabled && !parameterState.IsReadOnly;

                buttonDeleteInactiveFieldDevices.Visible = visible;
                // The per-button gate is ANDed in, so it can close this button without affecting
                // the others.
                buttonDeleteInactiveFieldDevices.Enabled = enabled && deleteInactiveDevicesButtonEnabled;
            }
            else
            {
                visible = addDeviceCommand.IsVisible && deleteDeviceCommand.IsVisible;
                enabled = addDeviceCommand.IsEnabled && deleteDeviceCommand.IsEnabled && parameterState.IsEnabled && !parameterState.IsReadOnly;
            }

            // Add and delete buttons always share the combined visibility; only delete has an
            // extra enabling gate.
            buttonAddNewFieldDevice.Visible = visible;
            buttonAddNewFieldDevice.Enabled = enabled;
            buttonDeleteFieldDevice.Visible = visible;
            buttonDeleteFieldDevice.Enabled = enabled && deleteDeviceButtonEnabled;
        }

        /// <summary>
        /// This method is called when the command property is changed.
        /// </summary>
        /// <param name="sender">The command object.</param>
        /// <param name="e">Event args containing new command property.</param>
        private void AddDeviceCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
        {
            // Is it the Title?
            if (e.Id == (int)Id.Title)
            {
                // The event value is a localized-string key, resolved to display text through the
                // resource manager.
                buttonAddNewFieldDevice.Text = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
            }
            // Is it the Tooltip?
            else if (e.Id == (int)Id.Description)
            {
                // The description is kept in Tag, where GetLocalTooltip reads it; any other
                // property id is ignored.
                buttonAddNewFieldDevice.Tag = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
            }

        }
        
        /// <summary>
        /// This method is called when the command property is changed.
        /// </summary>
        /// <param name="sender">The command object.</param>
        /// <param name="e">Event args containing new command property.</param>
        private void DeleteDeviceCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
        {
            // Is it the Title?
            if (e.Id == (int)Id.Title)
            {
                // Same pattern as the add command: the title becomes the button text.
                buttonDeleteFieldDevice.Text = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
            }
            // Is it the Tooltip?
            else if (e.Id == (int)Id.Description)
            {
                // The description goes into Tag for the tooltip.
                buttonDeleteFieldDevice.Tag = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
            }
        }

        /// <summary>
        /// This method is called when the command property is changed.
        /// </summary>
        /// <param name="sender">The command object.</param>
        /// <param name="e">Event args containing new command property.</param>
        private void DeleteInactiveDevicesCommand_CommandPropertyChanged(object sender, BaseSubscriptionValueChangedEventArgs e)
        {
            // Is it the Title?
            if (e.Id == (int)Id.Title)
            {
                // Title becomes the remove-inactive button text.
                buttonDeleteInactiveFieldDevices.Text = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
            }
            // Is it the Tooltip?
            else if (e.Id == (int)Id.Description)
            {
                // The description goes into Tag for the tooltip.
                buttonDeleteInactiveFieldDevices.Tag = resourceManager.GetString(((GenericValueBase<LocalizedString>)e.Value).Value);
            }
        }


        /// <summary>
        /// This method is called when the button is clicked.
        /// </summary>
        /// <param name="sender">The button object.</param>
        /// <param name="e">Event args.</param>
        private void buttonAddNewFieldDevice_Click(object sender, System.EventArgs e)
        {
            // Runs the add command with no arguments.
            addDeviceCommand.ExecuteCommand();
        }

        /// <summary>
        /// This method is called when the button is clicked.
        /// </summary>
        /// <param name="sender">The button object.</param>
        /// <param name="e">Event args.</param>
        private void buttonDeleteFieldDevice_Click(object sender, System.EventArgs e)
        {
            // Does nothing unless the current row is a data row, so a click with no selection or
            // with a non-data row current sends no command.
            if (gridConfiguredDevices.InnerGridControl.CurrentRow != null && gridConfiguredDevices.InnerGridControl.CurrentRow is Xceed.Grid.DataRow)
            {
                // The command receives the address shown in the DeviceAddress cell as a string; it
                // identifies the node to remove.
                deleteDeviceCommand.ExecuteCommand((gridConfiguredDevices.InnerGridControl.CurrentRow as Xceed.Grid.DataRow).Cells["DeviceAddress"].Value.ToString());
            }
        }


        /// <summary>
        /// This method is called when the button is clicked.
        /// </summary>
        /// <param name="sender">The button object.</param>
        /// <param name="e">Event args.</param>
        private void buttonDeleteInactiveFieldDevices_Click(object sender, System.EventArgs e)
        {
            // Runs only in online mode, because the button is shown only then and the command is
            // created only then.
            deleteInactiveDevicesCommand.ExecuteCommand();
        }

        /// <summary>
        /// This method creates the local tooltip.
        /// </summary>
        /// <param name="control">The control object.</param>
        /// <param name="ttEvent">The tooltip event.</param>
        /// <returns>The tooltip template.</returns>
        public ITooltipTemplate GetLocalTooltip(object control, TooltipEvent ttEvent)
        {
            // For any control other than the three buttons the template is returned with its text
            // unset.
            TooltipTemplate tooltipTemplate;
            tooltipTemplate = new TooltipTemplate();

            if (control == buttonAddNewFieldDevice)
            {
                // Convert.ToString turns a null Tag into an empty string, so a button with no
                // description yet gets an empty tooltip.
                tooltipTemplate.Text = Convert.ToString(buttonAddNewFieldDevice.Tag);
            }
            else if (control == buttonDeleteFieldDevice)
            {
                tooltipTemplate.Text = Convert.ToString(buttonDeleteFieldDevice.Tag);
            }
            else if (control == buttonDeleteInactiveFieldDevices)
            {
                tooltipTemplate.Text = Convert.ToString(buttonDeleteInactiveFieldDevices.Tag);
            }

            return tooltipTemplate;
        }

        // PRIVATE METHODS --------------------------------------------------------------------------------------------

        /// <summary>
        /// This method creates the grid columns.
        /// </summary>
        private void CreateConfiguredDevicesGrid()
        {
            // Column setup is bracketed by BeginInit/EndInit so the grid applies all changes at
            // once.
            gridConfiguredDevices.BeginInit();

            // Address
            columnConfiguredDeviceAddress = new CodiaColumn("DeviceAddress", TextCellAdapter.ColumnDataType);
            // Column data paths are relative to each row's data path, for example
            // General.Address.ADDRESS under CONFIGURED_NODES_LIST[3].
            columnConfiguredDeviceAddress.DataPath = new DataPath("General.Address.ADDRESS");
            columnConfiguredDeviceAddress.DataPathValid = true;
            columnConfiguredDeviceAddress.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            columnConfiguredDeviceAddress.Width = 50;
            // Rows are shown sorted by address in ascending order.
            columnConfiguredDeviceAddress.SortDirection = Xceed.Grid.SortDirection.Ascending;

            // Tag
            columnConfiguredDeviceTag = new CodiaColumn("DeviceTag", TextCellAdapter.ColumnDataType);
            columnConfiguredDeviceTag.DataPath = new DataPath("RAW_DATA.TAG");
            columnConfiguredDeviceTag.DataPathValid = true;
            columnConfiguredDeviceTag.Width = 210;

            // Online mode adds two read-only image columns, giving the order LAS, Address, Tag,
            // Status; offline mode has only Address and Tag.
            if (onlineOperation)
            {
                // LAS Column
                columnConfiguredDeviceIsLAS = new Xceed.Grid.Column("DeviceIsLAS", typeof(Bitmap));
                // The image columns use GrayscaleImageViewer as their cell viewer.
                columnConfiguredDeviceIsLAS.CellViewerManager = new GrayscaleImageViewer();
                columnConfiguredDeviceIsLAS.ReadOnly = true;
                columnConfiguredDeviceIsLAS.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
                columnConfiguredDeviceIsLAS.BackColor = SystemColors.Control;
                columnConfiguredDeviceIsLAS.Width = 40;
                // Visibility is fixed here from the two flags as they stand when the columns are
                // created.
                columnConfiguredDeviceIsLAS.Visible = fieldbusTypeIsFF && protocolRevisionIs5;

                // Diag Status
                columnConfiguredDeviceStatus = new Xceed.Grid.Column("DeviceStatus", typeof(Bitmap));
                columnConfiguredDeviceStatus.CellViewerManager = new GrayscaleImageViewer();
                columnConfiguredDeviceStatus.ReadOnly = true;
                columnConfiguredDeviceStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
                columnConfiguredDeviceStatus.BackColor = SystemColors.Control;
                columnConfiguredDeviceStatus.Width = 40;

                gridConfiguredDevices.AddColumns(columnConfiguredDeviceIsLAS, columnConfiguredDeviceAddress, columnConfiguredDeviceTag, columnConfiguredDeviceStatus);
            }
            else
            {
                gridConfiguredDevices.AddColumns(columnConfiguredDeviceAddress, columnConfiguredDeviceTag);
            }

            gridConfiguredDevices.StatusColumnVisible = true;

            // The Tag column absorbs any spare width, so its 210 width is a starting value.
            gridConfiguredDevices.InnerGridControl.AutoSizeColumn = columnConfiguredDeviceTag;
            gridConfiguredDevices.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.FillAvailableSpace;

            gridConfiguredDevices.DataPathValid = true;

            gridConfiguredDevices.EndInit();
        }

        /// <summary>
        /// This method initializes the grid columns.
        /// </summary>
        private void InitializeConfiguredDevicesGrid()
        {
            // Address
            columnConfiguredDeviceAddress.Title = resourceManager.GetString("NodeEditors", "ConfiguredNodeEditor.ColumnDeviceAddress.Title", "176b6b18-2cc5-4f6e-ad64-ea7986759f49", "Address", "Title text for the column.");

            // Tag
            columnConfiguredDeviceTag.Title = resourceManager.GetString("NodeEditors", "ConfiguredNodeEditor.ColumnDeviceTag.Title", "f01c4733-ee79-4c20-a8db-c9ca2a49a549", "Tag", "Title text for the column.");

            // Titles are set only for columns that exist; the image columns are created only in
            // online mode.
            if (onlineOperation)
            {
                // LAS Column
                columnConfiguredDeviceIsLAS.Title = resourceManager.GetString("NodeEditors", "ConfiguredNodeEditor.ColumnDeviceIsLAS.Title", "ed47543a-5eaf-43e9-8326-775467726b95", "LAS", "Title text for the column.");

                // Diag Status
                columnConfiguredDeviceStatus.Title = resourceManager.GetString("NodeEditors", "ConfiguredNodeEditor.ColumnDeviceStatus.Title", "fd689bce-3545-4197-9d1f-4cfe91963f82", "Status", "Title text for the column.");
            }
        }


        /// <summary>
        /// This method adds a row to the grid at the given index.
        /// </summary>
        /// <param name="index">Index where the row should be inserted.</param>
        /// <returns>The new data row.</returns>
        private Xceed.Grid.DataRow AddNewConfiguredDeviceRow(int index)
        {
            // Builds the columns on demand if the grid has none, so a row is never added to a grid
            // without columns.
            if (gridConfiguredDevices.InnerGridControl.Columns.Count == 0)
            {
                CreateConfiguredDevicesGrid();
            }

            CodiaRow retval;

            // Cached rows are reused last-in first-out; they keep the cell adapters set when they
            // were first created, so only their path and visibility are restored.
            if (cachedRows.Count > 0)
            {
                // Retrieve Cached Row
                retval = cachedRows[cachedRows.Count - 1] as CodiaRow;
                cachedRows.RemoveAt(cachedRows.Count - 1);

                // The row is bound by index, for example index 3 gives CONFIGURED_NODES_LIST[3];
                // the column paths are then resolved under it.
                retval.DataPath = new DataPath("CONFIGURED_NODES_LIST[" + index.ToString() + "]");
                retval.DataPathValid = true;
                retval.Visible = true;
            }
            else
            {
                // A new row needs cell adapters: the address uses an integer adapter with
                // validation off and the tag a string adapter, both wrapped for text cells.
                retval = gridConfiguredDevices.AddNewRow();

                retval.DataPath = new DataPath("CONFIGURED_NODES_LIST[" + index.ToString() + "]");
                retval.DataPathValid = true;

                IntegerAdapter lowLimitAdapter = new IntegerAdapter();
                lowLimitAdapter.ValidationEnabled = false;
                (retval[columnConfiguredDeviceAddress] as PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell).CellAdapter = new TextCellAdapter(lowLimitAdapter, false);
                (retval[columnConfiguredDeviceTag] as PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell).CellAdapter = new TextCellAdapter(new StringAdapter(), false);

                // In online mode the image cells cannot become the current cell, so the current
                // cell stays on the address or tag cells.
                if (onlineOperation)
                {
                    retval.Cells[columnConfiguredDeviceIsLAS.Index].CanBeCurrent = false;
                    retval.Cells[columnConfiguredDeviceStatus.Index].CanBeCurrent = false;
                }

                // Ends the edit on the newly added row after its cells have been set up.
                retval.EndEdit();
            }

            // The returned row is visible and bound to the requested index in both branches.
            return retval;
        }

        /// <summary>
        /// This method is called when the control will be initialized
        /// </summary>
        /// <param name="controlManager">Returns the Control Manager</param>
        /// <param name="interactionManager">Returns the Interaction Manager</param>
        /// <param name="informationManager">Returns the Information Manager</param>
        /// <param name="resourceManager">Returns the Resource Manager</param>
        public void Initialize(IControlManager controlManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            // Must be stored before RegisterCommands, which registers the command adapters with
            // it.
            this.controlManager = controlManager;

            // After this the command adapters exist, so ControlStateChanged starts updating the
            // buttons.
            RegisterCommands();

            // The grid itself is registered as a manageable control, alongside the commands.
            this.controlManager.RegisterManageableControl(gridConfiguredDevices);
        }

        /// <summary>
        /// This method is called when the control will be released
        /// </summary>
        void IManagedControlContainer.Release(ReleaseReason reason)
        {
            // Drops the cached hidden rows and the manager reference so neither is kept after
            // release.
            cachedRows.Clear();
            controlManager = null;
        }
	}
}

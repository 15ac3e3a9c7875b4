/*
 * Edits a list of cabinet logic blocks as a grid bound to one serialized string parameter.
 * ObserverValueChanged receives that string and rebuilds a CabinetBlocksManager from it when it
 * differs from the manager's own Save output. AddBlock then fills one row per instantiated block
 * and stores the CabinetBlock in the row's Tag. Adding a block, changing a row's input or output,
 * and opening a settings dialog go through _manager and ConfigureBlocks, which writes a configure
 * command; removal only updates the manager. Each of these paths then raises
 * OnControlValueChanged, so the base control reads GetCurrentValue, which serializes the whole
 * manager. Input and output cells share a combo-box editor that calls back into this control to
 * build its list and to commit the choice.
 */
namespace Briririx.ZenraFen.Controls.Parameterization.TBIO {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Briririx.DataTypes.ZenraFen;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Localization;
    using BrinoLin.Services.Application.DataAccess;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
    using PrireLin.Components.GUI.Xceed.Grid;
    using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.AggregationClasses;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using Xceed.Editors;
    using Xceed.Grid;
    using Xceed.Grid.Editors;
    using Xceed.Grid.Viewers;

    /// <summary>
    /// The base DataPath is set in InitializeComponent to IOParameters.CabinetBlocksPersistence.
    /// All other paths used here are built from RootPathProvider.FullDataPath instead.
    /// </summary>
    public class CabinetBlocksContainer : ParameterControlBase {
        // ==================================================
        // Classes
        // ==================================================
        private class LogicValue {
            // ==================================================
            // Properties
            // ==================================================
            public Bitmap Image { get; private set; }
            /// <summary>
            /// This may hold two lines: AddBlock appends the resource name on a second line for
            /// blocks that use a resource.
            /// </summary>
            public string Text { get; private set; }

            // ==================================================
            // Methods
            // ==================================================
            public LogicValue(string text, Bitmap image) {
                this.Text = text;
                this.Image = image;
            }
        }

        /// <summary>
        /// Draws the Logic column from a LogicValue, with the text from Text and the icon from
        /// Image placed left of the text. Any other value type shows no text and no image.
        /// </summary>
        private class LogicCellViewerManager : CellViewerManager {
            // ==================================================
            // Properties
            // ==================================================
            protected override ImageArea DefaultImageArea {
                get { return ImageArea.Left; }
            }

            // ==================================================
            // Methods
            // ==================================================
            protected override Image GetImageCore(object value, Xceed.Grid.CellImageFormatInfo formatInfo, GridElement gridElement) {
                LogicValue logicValue = value as LogicValue;
                if(logicValue != null) {
                    Bitmap image = logicValue.Image;
                    if(image != null) {
                        // Gray text on the element, or gray text on a control-colored background
                        // in the format info, is treated as the disabled look. In that case the
                        // icon is converted to its disabled rendering; otherwise the stored bitmap
                        // is returned as is.
                        if(gridElement.ForeColor == SystemColors.GrayText
                        || (formatInfo.ForeColor == SystemColors.GrayText && formatInfo.BackColor == SystemColors.Control)) {
                            image = ImageProcessing.ConvertToDisabledR(image) as Bitmap;
                        }
                    }
                    return image;
                }
                return null;
            }

            protected override string GetTextCore(object value, Xceed.Grid.CellTextFormatInfo formatInfo, GridElement gridElement) {
                LogicValue logicValue = value as LogicValue;
                if(logicValue != null) {
                    // A null Text is shown as an empty string rather than passed on to the grid.
                    return logicValue.Text ?? String.Empty;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Combo-box editor used by both the Input and Output columns, with one instance per
        /// column. The list contents are fetched from the owner each time a cell is opened, keyed
        /// on the cell's column, so the same class serves both sides.
        /// </summary>
        private class ComboBoxCellEditorManager : CellEditorManager {
            // ==================================================
            // Fields
            // ==================================================
            private CabinetBlocksContainer owner;

            // ==================================================
            // Properties
            // ==================================================
            protected override Xceed.Grid.CreateControlMode CreateControlMode {
                // In template mode the grid obtains editors through CreateControl, which clones
                // the template combo box configured in the constructor.
                get { return Xceed.Grid.CreateControlMode.Template; }
            }

            // ==================================================
            // Methods
            // ==================================================
            public ComboBoxCellEditorManager(CabinetBlocksContainer owner)
                : base(new WinComboBox(Xceed.Editors.EnhancedBorderStyle.None), "SelectedValue", true, true) {
                this.owner = owner;
                WinComboBox comboBox = TemplateControl as WinComboBox;
                // Free text is off, so the committed text is one of the listed localized names.
                // CellEditorManager_DeactivateControlCore relies on this when it matches the text
                // back to an input or output.
                comboBox.AllowFreeText = false;
                comboBox.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
                comboBox.TextBoxArea.SelectOnFocus = true;
                // This value is replaced on every fill by SetControlValueCore, which sets it to
                // the list length.
                comboBox.MaxDropDownItems = 10;
            }

            protected override System.Windows.Forms.Control CreateControl() {
                return (TemplateControl as WinComboBox).Clone() as WinComboBox;
            }

            protected override void SetControlValueCore(System.Windows.Forms.Control control, Xceed.Grid.Cell cell) {
                WinComboBox comboBox = control as WinComboBox;
                // Clearing first keeps items from an earlier fill out of the list for this cell.
                comboBox.Items.Clear();

                string selectedListItem;
                List<string> listItems = owner.CellEditorManager_GetListItems(cell, out selectedListItem);
                // The drop-down height matches the item count so the whole list shows without
                // scrolling; for example, four available inputs give four visible rows.
                comboBox.MaxDropDownItems = listItems.Count;
                foreach(string listItem in listItems) {
                    ComboBoxItem item = new ComboBoxItem(listItem);
                    comboBox.Items.Add(item);
                    // The item whose text equals the name the owner reports as current is
                    // preselected. If no item matches, nothing is selected.
                    if(listItem == selectedListItem) {
                        comboBox.SelectedItem = item;
                    }
                }
            }

            protected override void SetControlAppearanceCore(System.Windows.Forms.Control control, Xceed.Grid.Cell cell) {
                base.SetControlAppearanceCore(control, cell);
                // Applied after the base appearance so the window background overrides whatever
                // the base set.
                control.BackColor = SystemColors.Window;
            }

            protected override void ActivateControlCore(System.Windows.Forms.Control control, Xceed.Grid.Cell cell) {
                // The owner reports a control enter before the handlers are attached. The handlers
                // are removed in DeactivateControlCore with delegates of the same target and
                // method, which undoes this activation's subscription.
                owner.CellEditorManager_ActivateControlCore();
                (control as WinComboBox).SelectedValueChanged += new EventHandler(owner.CellEditorControl_SelectedValueChanged);
                (control as WinComboBox).TextBoxArea.KeyDown += new KeyEventHandler(owner.CellEditorControl_KeyDown);
                base.ActivateControlCore(control, cell);
            }

            protected override object GetControlValueCore(System.Windows.Forms.Control control, Xceed.Grid.Cell cell, Type returnDataType) {
                // The committed value is the box's raw text, a localized name rather than an input
                // or output object. The owner maps it back by string comparison.
                return (control as WinComboBox).TextBoxArea.RawText;
            }

            protected override void DeactivateControlCore(System.Windows.Forms.Control control, Xceed.Grid.Cell cell) {
                (control as WinComboBox).SelectedValueChanged -= new EventHandler(owner.CellEditorControl_SelectedValueChanged);
                (control as WinComboBox).TextBoxArea.KeyDown -= new KeyEventHandler(owner.CellEditorControl_KeyDown);
                // The owner runs after both handlers are detached, so applying the new input or
                // output to the manager is not routed through the selection and key handlers.
                owner.CellEditorManager_DeactivateControlCore(cell);
                base.DeactivateControlCore(control, cell);
            }
        }

        // ==================================================
        // Fields
        // ==================================================
        private CabinetBlocksManager _manager;
        /// <summary>
        /// The column references let the editor callbacks tell which column a cell belongs to, and
        /// let AddBlock address cells by column.
        /// </summary>
        private ExtendedColumn colInput;
        private ExtendedColumn colLogic;
        private ExtendedColumn colOutput;
        private ExtendedColumn colSettings;

        private System.ComponentModel.Container components;
        private ExtendedGridControl grid;
        private ColumnManagerRow columnManagerRow1;
        private AdvancedButton buttonAddBlock;
        private AdvancedButton buttonRemoveSelected;
        private ExtendedDataRow dataRowTemplate;
        private AdvancedPanel advancedPanelButtons;
        private AdvancedPanel panelThemedGridBorder;

        // ==================================================
        // Methods
        // ==================================================
        [System.Diagnostics.DebuggerNonUserCode()]
        public CabinetBlocksContainer() {
            // This call is required by the Windows.Forms Form Designer.

            InitializeComponent();

            // BuildGrid has to follow InitializeComponent because it adds columns to the grid
            // created there.
            BuildGrid();
        }

        protected override void OnInitialize() {
            // Button texts and column titles are set here, after base initialization. BuildGrid
            // gives the columns only their internal names.
            base.OnInitialize();

            buttonAddBlock.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ButtonAddBlock", "64fbe417-e93b-4b29-bd9f-8ddf6e9d10a8", "Add block...", "Text of button to add a new cabinet block");
            buttonRemoveSelected.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ButtonRemoveSelected", "63083ecc-d0ae-48b5-8ef1-098b84b6b923", "Remove selected row", "Text of button to remove selected cabinet block");
            colInput.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ColumnInput", "814ebb69-0cd8-4082-bf97-b88817fb4b4b", "Input", "Column title");
            colLogic.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ColumnLogic", "bdc3dfb8-e086-415f-9fc7-dbf4a1d8aea1", "Logic", "Column title");
            colOutput.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ColumnOutput", "ea3bc1b0-493d-4a93-bad2-6a88e063564e", "Output", "Column title");
            colSettings.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ColumnSettings", "7f896ee7-a795-405c-a7e9-94e09538fa76", "Settings", "Column title");
        }

        /// <summary>
        /// Builds four columns. Input and Output are edited through the combo editor, Logic is
        /// read-only and drawn by LogicCellViewerManager, and Settings holds a button or an empty
        /// adapter chosen per row in AddBlock.
        /// </summary>
        private void BuildGrid() {
            colInput = new ExtendedColumn("Input", typeof(string));
            colInput.Width = 140;
            colInput.CanBeGrouped = false;
            colInput.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            colInput.CellViewerManager = new Xceed.Grid.Viewers.TextViewer();
            colInput.CellEditorManager = new ComboBoxCellEditorManager(this);

            // The data type is LogicValue, matching the values AddBlock stores and the type the
            // viewer casts to.
            colLogic = new ExtendedColumn("Logic", typeof(LogicValue));
            colLogic.Width = 284;
            colLogic.ReadOnly = true;
            colLogic.CanBeGrouped = false;
            // The Logic cell cannot become the current cell, so navigation and clicks never open
            // it for editing.
            colLogic.CanBeCurrent = false;
            colLogic.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            colLogic.CellViewerManager = new LogicCellViewerManager();

            colOutput = new ExtendedColumn("Output", typeof(string));
            colOutput.Width = 140;
            colOutput.CanBeGrouped = false;
            colOutput.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            colOutput.CellViewerManager = new Xceed.Grid.Viewers.TextViewer();
            colOutput.CellEditorManager = new ComboBoxCellEditorManager(this);

            // The column type comes from ButtonCellAdapter so that button cell data can be stored
            // in it.
            colSettings = new ExtendedColumn("Settings", ButtonCellAdapter.ColumnDataType);
            colSettings.Width = 100;
            colSettings.CanBeGrouped = false;

            grid.Columns.Add(colInput);
            grid.Columns.Add(colLogic);
            grid.Columns.Add(colOutput);
            grid.Columns.Add(colSettings);

            // The Logic column fills the leftover width. The other columns keep their fixed widths
            // of 140, 140 and 100.
            grid.AutoSizeColumn = colLogic;
            grid.AutoSizeColumnMode = ColumnAutoSizeMode.Fill;
        }

        private void buttonAddBlock_Click(object sender, EventArgs e) {
            // The selector is given the manager; the chosen block is handled in the
            // AddBlockDialogClosed callback.
            CabinetBlocksSelector dialog = new CabinetBlocksSelector(_manager);
            interactionManager.ShowCustomDialog(dialog, AddBlockDialogClosed);
        }

        private void AddBlockDialogClosed(object sender, CustomDialogClosedEventArgs e) {
            // Only an OK result adds anything. The chosen logic block is instantiated by the
            // manager, shown as a row, written out by ConfigureBlocks, and then reported as a
            // value change so the serialized manager is read again.
            if(e.DialogResult == System.Windows.Forms.DialogResult.OK) {
                CabinetBlocksSelector dialog = e.Dialog as CabinetBlocksSelector;
                CabinetBlock block = _manager.CreateBlockInstance(dialog.LogicBlock);
                AddBlock(block);
                ConfigureBlocks(block);
                base.OnControlValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates one grid row for a block that the manager already holds, without changing the
        /// manager. Both adding a block and rebuilding the grid use it. The row's Tag is the link
        /// from the grid back to the block, used by removal, editing and the settings button.
        /// </summary>
        private void AddBlock(CabinetBlock block) {
            ExtendedDataRow row = grid.DataRows.AddNew() as ExtendedDataRow;
            row.Tag = block;
            // Rows grow to fit their content, which the two-line Logic text needs.
            row.AutoHeightMode = AutoHeightMode.AllContent;

            // Input and output are stored as localized names. The combo editor and
            // CellEditorManager_DeactivateControlCore compare against these same strings.
            row[colInput].Value = resourceManager.GetString(block.Input.Name);

            row[colOutput].Value = resourceManager.GetString(block.Output.Name);

            string blockDescription;
            // A block with ResourceUsage None shows only its name. Otherwise the resource name is
            // added in parentheses on a new line; for example, block name X with resource R gives
            // "X", a line break, then "(R)".
            if(block.Block.ResourceUsage == CabinetBlocksDescription.ELogicResourceClass.None) {
                blockDescription = resourceManager.GetString(block.Block.Name);
            }
            else {
                blockDescription = resourceManager.GetString(block.Block.Name) + Environment.NewLine + "(" + resourceManager.GetString(block.Resource.Name) + ")";
            }
            row[colLogic].Value = new LogicValue(blockDescription, GetImageForBlock(block));

            // Only the five classes listed get a Settings button wired to SettingsButton_Click;
            // every other class gets an empty cell. SettingsButton_Click handles exactly these
            // five classes and fails on any other, so the two lists must change together.
            switch(block.Block.Class) {
            case CabinetBlocksDescription.ELogicBlockClass.HeaterTemperatureControl:
            case CabinetBlocksDescription.ELogicBlockClass.CoolerTemperatureControl:
            case CabinetBlocksDescription.ELogicBlockClass.TemperatureDiagnosis:
            case CabinetBlocksDescription.ELogicBlockClass.FrequencyDiagnosis:
            case CabinetBlocksDescription.ELogicBlockClass.HumidityDiagnosis:
                row[colSettings].CellAdapter = new ButtonCellAdapter(SettingsButton_Click, false);
                row[colSettings].Value = new ButtonCellData(resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.ButtonSettings", "68dcfd20-2fad-4465-8e88-f9cc1363b795", "Settings", "Button text"));
                break;

            default:
                row[colSettings].CellAdapter = new EmptyCellAdapter();
                break;
            }

            // EndEdit commits the new row. Button states are refreshed because the row count
            // changed.
            row.EndEdit();
            UpdateButtonStates();
        }

        /// <summary>
        /// Maps each block class to an icon in the image table, with Not1 and Not2 sharing the
        /// amplifier icon. An unlisted class reaches DbC.Fail and returns null, which
        /// LogicCellViewerManager draws as no image.
        /// </summary>
        private Bitmap GetImageForBlock(CabinetBlock block) {
            switch(block.Block.Class) {
            case CabinetBlocksDescription.ELogicBlockClass.HeaterTemperatureControl:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "Heater");

            case CabinetBlocksDescription.ELogicBlockClass.CoolerTemperatureControl:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "Cooler");

            case CabinetBlocksDescription.ELogicBlockClass.FrequencyDiagnosis:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "Frequency");

            case CabinetBlocksDescription.ELogicBlockClass.TemperatureDiagnosis:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "TemperatureDiagnosis");

            case CabinetBlocksDescription.ELogicBlockClass.SwitchMR:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "SwitchMR");

            case CabinetBlocksDescription.ELogicBlockClass.SwitchOOS:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "SwitchOOS");

            case CabinetBlocksDescription.ELogicBlockClass.Binary:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "Check");

            case CabinetBlocksDescription.ELogicBlockClass.MR:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "MR");

            case CabinetBlocksDescription.ELogicBlockClass.OOS:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "OOS");

            case CabinetBlocksDescription.ELogicBlockClass.Fail:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "Fail");

            case CabinetBlocksDescription.ELogicBlockClass.Not1:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "amplifier");

            case CabinetBlocksDescription.ELogicBlockClass.Not2:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "amplifier");

            case CabinetBlocksDescription.ELogicBlockClass.HumidityDiagnosis:
                return resourceManager.GetImage("Briririx.ZenraFen.Controls.Images", "HumidityDiag");

            default:
                DbC.Fail(this, "No image for block " + block);
                return null;
            }
        }

        private void buttonRemoveSelected_Click(object sender, EventArgs e) {
            // Selected rows are collected first and removed in a second loop. Removing a row can
            // change grid.SelectedRows, which the first loop is enumerating. Each block is
            // destroyed in the manager before its row is removed.
            ArrayList list = new ArrayList();
            foreach(ExtendedDataRow row in grid.SelectedRows) {
                CabinetBlock block = row.Tag as CabinetBlock;
                _manager.DestroyBlockInstance(block);
                list.Add(row);
            }
            foreach(ExtendedDataRow row in list) {
                grid.DataRows.Remove(row);
            }
            // Unlike adding and editing, removal writes no configure command; only the
            // value-changed notification follows.
            UpdateButtonStates();
            base.OnControlValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the combo list for a cell from the block's available inputs or outputs as
        /// localized names. It also reports, through the out parameter, the name of the block's
        /// current input or output. Sorting happens after that name is found, so selection is
        /// matched by string rather than by position; for example, available A, C, B with current C
        /// give the list A, B, C and the selection "C".
        /// </summary>
        private List<string> CellEditorManager_GetListItems(Xceed.Grid.Cell cell, out string selectedListItem) {
            CabinetBlock block = cell.ParentRow.Tag as CabinetBlock;
            List<string> listItems = new List<string>();
            selectedListItem = null;
            if(cell.ParentColumn == colInput) {
                foreach(CabinetBlocksDescription.Input input in block.GetAvailableInputsForLogicBlock()) {
                    string value = resourceManager.GetString(input.Name);
                    listItems.Add(value);
                    if(input == block.Input) {
                        selectedListItem = value;
                    }
                }
            }
            else if(cell.ParentColumn == colOutput) {
                foreach(CabinetBlocksDescription.Output output in block.GetAvailableOutputsForLogicBlock()) {
                    string value = resourceManager.GetString(output.Name);
                    listItems.Add(value);
                    if(output == block.Output) {
                        selectedListItem = value;
                    }
                }
            }
            else {
                DbC.Fail(this, "Unexpected parent column for editing");
            }
            listItems.Sort();
            return listItems;
        }

        /// <summary>
        /// Opening an editor is reported as entering this whole parameter control. It pairs with
        /// OnControlLeave at the end of CellEditorManager_DeactivateControlCore.
        /// </summary>
        private void CellEditorManager_ActivateControlCore() {
            base.OnControlEnter(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each selection change in the open combo is reported as a value change while the editor
        /// is still active.
        /// </summary>
        private void CellEditorControl_SelectedValueChanged(object sender, EventArgs e) {
            base.OnControlValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Key presses in the combo's text area are forwarded with the combo as sender.
        /// </summary>
        private void CellEditorControl_KeyDown(object sender, KeyEventArgs e) {
            base.OnControlKeyDown(sender, e);
        }

        /// <summary>
        /// Commits an edit by finding the available input or output whose localized name equals the
        /// cell text. If it differs from the block's current one, the manager updates the block and
        /// keeps the other side unchanged. A configure command is then written and a value change
        /// raised. An unchanged choice, or text that matches no entry, changes nothing; only the
        /// first match counts.
        /// </summary>
        private void CellEditorManager_DeactivateControlCore(Xceed.Grid.Cell cell) {
            CabinetBlock block = cell.ParentRow.Tag as CabinetBlock;
            if(cell.ParentColumn == colInput) {
                foreach(CabinetBlocksDescription.Input input in block.GetAvailableInputsForLogicBlock()) {
                    if((cell.Value as string) == resourceManager.GetString(input.Name)) {
                        if(input != block.Input) {
                            _manager.UpdateBlockIO(block, input, block.Output);
                            ConfigureBlocks(block);
                            base.OnControlValueChanged(this, EventArgs.Empty);
                        }
                        break;
                    }
                }
            }
            else if(cell.ParentColumn == colOutput) {
                foreach(CabinetBlocksDescription.Output output in block.GetAvailableOutputsForLogicBlock()) {
                    if((cell.Value as string) == resourceManager.GetString(output.Name)) {
                        if(output != block.Output) {
                            _manager.UpdateBlockIO(block, block.Input, output);
                            ConfigureBlocks(block);
                            base.OnControlValueChanged(this, EventArgs.Empty);
                        }
                        break;
                    }
                }
            }
            else {
                DbC.Fail(this, "Unexpected parent column for editing");
            }
            // Leave is reported after any commit, whether or not the value changed.
            base.OnControlLeave(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both buttons are off while the grid is disabled or read-only. Otherwise Add needs a
        /// manager with at least one available logic block, and Remove needs at least one row; it
        /// does not check whether any row is selected.
        /// </summary>
        private void UpdateButtonStates() {
            if(!grid.Enabled || grid.ReadOnly) {
                buttonAddBlock.Enabled = false;
                buttonRemoveSelected.Enabled = false;
            }
            else {
                buttonAddBlock.Enabled = _manager != null && _manager.GetAvailableLogicBlocks().Count > 0;
                buttonRemoveSelected.Enabled = grid.DataRows.Count > 0;
            }
        }

        protected override Control GetEditControl() {
            return grid;
        }

        protected override ParameterControlType GetEditControlType() {
            return ParameterControlType.ArrayTableControl;
        }

        protected override void ObserverValueChanged(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged) {
            // Only updates carrying this ClientReference are processed. Any other update just sets
            // the out flag and refreshes the buttons.
            if(updateEvent.ClientReference == -2147483647) {
                string serializedData = updateEvent.Value.ToString();
                bool recreate = false;
                // An empty string starts a fresh, empty manager. A non-empty string is parsed only
                // when no manager exists or when it differs from the current Save output, so an
                // echo of this control's own value does not rebuild the grid.
                if(serializedData.Length == 0) {
                    _manager = new CabinetBlocksManager();
                    recreate = true;
                }
                else {
                    if(_manager == null || serializedData != _manager.Save()) {
                        _manager = new CabinetBlocksManager(serializedData);
                        recreate = true;
                    }
                }
                if(recreate) {
                    // Clearing and refilling are batched between BeginInit and EndInit. Rows
                    // follow the order of InstantiatedBlocks.
                    grid.BeginInit();
                    grid.DataRows.Clear();
                    foreach(CabinetBlock block in _manager.InstantiatedBlocks) {
                        this.AddBlock(block);
                    }
                    grid.EndInit();
                }
            }
            // This control reports no validation parameter change on any update.
            validationParamaterChanged = false;
            UpdateButtonStates();
        }

        /// <summary>
        /// Returns the whole manager serialized as a string, the same format that
        /// ObserverValueChanged parses.
        /// </summary>
        protected override CoDIAValue GetCurrentValue() {
            return new StringValue(_manager.Save());
        }

        /// <summary>
        /// The rows are cleared and _manager is dropped, so the next matching update always
        /// rebuilds the grid.
        /// </summary>
        protected override void ResetControl() {
            grid.DataRows.Clear();
            _manager = null;
            UpdateButtonStates();
        }

        protected override void ControlStateChanged(bool enabled, bool readOnly) {
            // The grid state is stored first because UpdateButtonStates reads grid.Enabled and
            // grid.ReadOnly.
            grid.Enabled = enabled;
            grid.ReadOnly = readOnly;
            UpdateButtonStates();
        }

        protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant) {
            // No content check is done, and both flags are set to true on every call.
            isValid = true;
            isDataTypeCompliant = true;
        }

        private void SettingsButton_Click(object sender, EventArgs e) {
            // The sender is the clicked data cell, and its row's Tag gives the block.
            // ConfigureBlocks writes the block before the dialog opens. Each dialog field is bound
            // to a parameter path built from the block's input or logic resource.
            ExtendedDataCell dataCell = sender as ExtendedDataCell;
            CabinetBlock block = dataCell.ParentRow.Tag as CabinetBlock;

            ConfigureBlocks(block);

            CustomManagedDialogTemplate dialog = null;
            switch(block.Block.Class) {
            case CabinetBlocksDescription.ELogicBlockClass.CoolerTemperatureControl:
                // Per the comment below and the assertion in GetInputDataPath, Id -2 has no single
                // input path. Its dialog therefore binds the units of temperature inputs 1 and 2
                // directly.
                if(block.Input.Id == -2) {
                    // Temperature difference
                    CabinetBlockTemperatureDiffControlSettings diffDialog = new CabinetBlockTemperatureDiffControlSettings(block);
                    diffDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.Cooler", "5b080a50-4225-448d-9661-633c7d73e45e", "Cooling Settings", "Title of Cooler settings dialog");

                    diffDialog.comboBoxUnit1.DataPath = this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_1_SETTINGS.UNIT"));
                    diffDialog.comboBoxUnit1.DataPathValid = true;
                    diffDialog.comboBoxUnit1.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TemperatureInputLabel", "1ce1cfa2-2ba2-4606-80bf-010fed566e39", "Temperature Unit {0}", "Label of temperature input in cabinet blocks settings GUI", 1);

                    diffDialog.comboBoxUnit2.DataPath = this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_2_SETTINGS.UNIT"));
                    diffDialog.comboBoxUnit2.DataPathValid = true;
                    diffDialog.comboBoxUnit2.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TemperatureInputLabel", "6af04019-277f-44d6-9d03-0c92cbf17f3a", "Temperature Unit {0}", "Label of temperature input in cabinet blocks settings GUI", 2);

                    // The levels sit under the block resource's on/off path; for example, resource
                    // Id 3 gives IOParameters.ON_OFF_SETTINGS_3.ON_LEVEL.
                    diffDialog.floatOnLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("ON_LEVEL"));
                    diffDialog.floatOnLevel.DataPathValid = true;
                    diffDialog.floatOnLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOnLimit", "5b15f78e-136f-46ec-bca9-3cd7f5880ab8", "Turn ON", "Heater/Cooler settings dialog parameter");

                    diffDialog.floatOffLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("OFF_LEVEL"));
                    diffDialog.floatOffLevel.DataPathValid = true;
                    diffDialog.floatOffLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOffLimit", "fc51e00d-bea2-4d40-a6f5-e6d5023c4524", "Turn OFF", "Heater/Cooler settings dialog parameter");
                    dialog = diffDialog;
                }
                else {
                    // With a single temperature input, the unit is read from that input's settings
                    // path.
                    CabinetBlockTemperatureControlSettings tempDialog = new CabinetBlockTemperatureControlSettings(block);
                    tempDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.Cooler", "503a15ce-33f7-4a4a-a073-b3999303ef17", "Cooling Settings", "Title of Cooler settings dialog");

                    tempDialog.comboBoxUnit.DataPath = GetInputDataPath(block.Input).Append(new DataPath("UNIT"));
                    tempDialog.comboBoxUnit.DataPathValid = true;

                    tempDialog.floatOnLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("ON_LEVEL"));
                    tempDialog.floatOnLevel.DataPathValid = true;
                    tempDialog.floatOnLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOnLimit", "564e7fbc-5c93-441c-b0f2-1e842e00d1d3", "Turn ON", "Heater/Cooler settings dialog parameter");

                    tempDialog.floatOffLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("OFF_LEVEL"));
                    tempDialog.floatOffLevel.DataPathValid = true;
                    tempDialog.floatOffLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOffLimit", "154fd800-c90f-46d6-908b-767d2f219b94", "Turn OFF", "Heater/Cooler settings dialog parameter");
                    dialog = tempDialog;
                }
                break;
            case CabinetBlocksDescription.ELogicBlockClass.HeaterTemperatureControl:
                if(block.Input.Id == -2) {
                    // Temperature difference
                    CabinetBlockTemperatureDiffControlSettings diffDialog = new CabinetBlockTemperatureDiffControlSettings(block);
                    diffDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.Heater", "eff792be-8618-4bd3-ab63-6e7fe196d8cf", "Heater Settings", "Title of Heater settings dialog");
                    dialog = diffDialog;

                    diffDialog.comboBoxUnit1.DataPath = this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_1_SETTINGS.UNIT"));
                    diffDialog.comboBoxUnit1.DataPathValid = true;
                    diffDialog.comboBoxUnit1.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TemperatureInputLabel", "8a67c642-451c-4a89-9c34-e0a72c77ebf7", "Temperature Unit {0}", "Label of temperature input in cabinet blocks settings GUI", 1);

                    diffDialog.comboBoxUnit2.DataPath = this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_2_SETTINGS.UNIT"));
                    diffDialog.comboBoxUnit2.DataPathValid = true;
                    diffDialog.comboBoxUnit2.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TemperatureInputLabel", "8818203e-099d-4308-b2da-64cbb17cee90", "Temperature Unit {0}", "Label of temperature input in cabinet blocks settings GUI", 2);

                    diffDialog.floatOnLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("ON_LEVEL"));
                    diffDialog.floatOnLevel.DataPathValid = true;
                    diffDialog.floatOnLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOffLimit", "015a4dce-ad03-4173-b893-246588f25be3", "Turn OFF", "Heater/Cooler settings dialog parameter");

                    diffDialog.floatOffLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("OFF_LEVEL"));
                    diffDialog.floatOffLevel.DataPathValid = true;
                    diffDialog.floatOffLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOnLimit", "23580cbf-fead-4c2e-b559-a31623696cb0", "Turn ON", "Heater/Cooler settings dialog parameter");
                }
                else {
                    CabinetBlockTemperatureControlSettings tempDialog = new CabinetBlockTemperatureControlSettings(block);
                    tempDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.Heater", "0a52c42c-3d68-428c-bf34-5ca838b4eada", "Heater Settings", "Title of Heater settings dialog");

                    tempDialog.comboBoxUnit.DataPath = GetInputDataPath(block.Input).Append(new DataPath("UNIT"));
                    tempDialog.comboBoxUnit.DataPathValid = true;

                    tempDialog.floatOnLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("ON_LEVEL"));
                    tempDialog.floatOnLevel.DataPathValid = true;
                    tempDialog.floatOnLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOffLimit", "62d32175-6082-4edd-b5e5-7113d529aee1", "Turn OFF", "Heater/Cooler settings dialog parameter");

                    tempDialog.floatOffLevel.DataPath = GetLogicDataPath(block.Resource).Append(new DataPath("OFF_LEVEL"));
                    tempDialog.floatOffLevel.DataPathValid = true;
                    tempDialog.floatOffLevel.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TurnOnLimit", "f40d2d5e-5f48-484f-bf02-36e6b7104e03", "Turn ON", "Heater/Cooler settings dialog parameter");
                    dialog = tempDialog;
                }
                break;

            // Frequency and humidity diagnosis share one dialog type, with only the title
            // differing. The unit combo is hidden, and the four thresholds are bound under the
            // input's path.
            case CabinetBlocksDescription.ELogicBlockClass.FrequencyDiagnosis:
            case CabinetBlocksDescription.ELogicBlockClass.HumidityDiagnosis: {
                    CabinetBlockTemperatureFreqSettings hDialog = new CabinetBlockTemperatureFreqSettings(block);
                    if(block.Block.Class == CabinetBlocksDescription.ELogicBlockClass.FrequencyDiagnosis) {
                        hDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.FrequencyDiagnosis", "6177ecae-833c-44c8-b36d-218637eb94ba", "Frequency Diagnosis Settings", "Title of frequency diag settings dialog");
                    }
                    else {
                        hDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.HumidityDiagnosis", "d74e18a6-f781-4e84-a7ae-73a2ae30c678", "Humidity Diagnosis Settings", "Title of humidity diag settings dialog");
                    }

                    hDialog.comboBoxUnit.VisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;

                    hDialog.floatHihi.DataPath = GetInputDataPath(block.Input).Append(new DataPath("HI_HI_OOS"));
                    hDialog.floatHihi.DataPathValid = true;

                    hDialog.floatHi.DataPath = GetInputDataPath(block.Input).Append(new DataPath("HI_MR"));
                    hDialog.floatHi.DataPathValid = true;

                    hDialog.floatLo.DataPath = GetInputDataPath(block.Input).Append(new DataPath("LO_MR"));
                    hDialog.floatLo.DataPathValid = true;

                    hDialog.floatLolo.DataPath = GetInputDataPath(block.Input).Append(new DataPath("LO_LO_OOS"));
                    hDialog.floatLolo.DataPathValid = true;
                    dialog = hDialog;
                    break;
                }

            // Temperature diagnosis uses the same dialog and thresholds as above, but also shows
            // the unit bound to the input's UNIT.
            case CabinetBlocksDescription.ELogicBlockClass.TemperatureDiagnosis: {
                    CabinetBlockTemperatureFreqSettings tDialog = new CabinetBlockTemperatureFreqSettings(block);
                    tDialog.Title = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "CabinetBlocks.Settings.TemperatureDiagnosis", "8ddba73e-7463-4712-9f45-8f725be8ee87", "Temperature Diagnosis Settings", "Title of temperature diag settings dialog");

                    tDialog.comboBoxUnit.DataPath = GetInputDataPath(block.Input).Append(new DataPath("UNIT"));
                    tDialog.comboBoxUnit.DataPathValid = true;

                    tDialog.floatHihi.DataPath = GetInputDataPath(block.Input).Append(new DataPath("HI_HI_OOS"));
                    tDialog.floatHihi.DataPathValid = true;

                    tDialog.floatHi.DataPath = GetInputDataPath(block.Input).Append(new DataPath("HI_MR"));
                    tDialog.floatHi.DataPathValid = true;

                    tDialog.floatLo.DataPath = GetInputDataPath(block.Input).Append(new DataPath("LO_MR"));
                    tDialog.floatLo.DataPathValid = true;

                    tDialog.floatLolo.DataPath = GetInputDataPath(block.Input).Append(new DataPath("LO_LO_OOS"));
                    tDialog.floatLolo.DataPathValid = true;
                    dialog = tDialog;
                    break;
                }

            default:
                DbC.Fail(this, block.Block.Class + " has no settings");
                break;
            }
            dialog.Tag = (sender as Xceed.Grid.Cell).ParentRow;
            // The result is handled in SettingsDialogClosedEventHandler.
            interactionManager.ShowCustomDialog(dialog, SettingsDialogClosedEventHandler);
        }

        /// <summary>
        /// Raises a value change on close, whatever the dialog result was.
        /// </summary>
        private void SettingsDialogClosedEventHandler(object sender, CustomDialogClosedEventArgs e) {
            base.OnControlValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Maps an input to its settings path under the root. A temperature input with Id -1 gives
        /// TEMP_INPUT_INT_SETTINGS, and Id 2 gives TEMP_INPUT_2_SETTINGS. A binary or check input
        /// with Id 3 gives BINARY_INPUT_3_SETTINGS. Humidity ignores the Id. Unknown classes reach
        /// DbC.Fail and fall through to return null.
        /// </summary>
        private DataPath GetInputDataPath(CabinetBlocksDescription.Input input) {
            switch(input.Class) {
            case CabinetBlocksDescription.EInputClass.TemperatureExt:
            case CabinetBlocksDescription.EInputClass.TemperatureInt:
                DbC.Assert(this, input.Id != -2, "There is no datapath for temperature difference");
                if(input.Id == -1) {
                    return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_INT_SETTINGS"));
                }
                else {
                    return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_" + input.Id + "_SETTINGS"));
                }

            case CabinetBlocksDescription.EInputClass.Binary:
            case CabinetBlocksDescription.EInputClass.Check:
                return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.BINARY_INPUT_" + input.Id + "_SETTINGS"));

            case CabinetBlocksDescription.EInputClass.Humidity:
                return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.HUMIDITY_INPUT_INT_SETTINGS"));

            case CabinetBlocksDescription.EInputClass.MixedExternalTemperatures:
            case CabinetBlocksDescription.EInputClass.MixedTemperatures:
                // Mixed inputs below 7 use the binary path with the same Id. From 7 on, 6 is
                // subtracted to get the temperature input number; for example, Id 8 gives
                // TEMP_INPUT_2_SETTINGS.
                if(input.Id < 7) {
                    return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.BINARY_INPUT_" + input.Id + "_SETTINGS"));
                }
                else {
                    return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.TEMP_INPUT_" + (input.Id - 6) + "_SETTINGS"));
                }

            default:
                DbC.Fail(this, "Unknown input: " + input);
                break;
            }
            return null;
        }

        /// <summary>
        /// Only OnOff resources have a path, formed by appending the resource Id, for example
        /// ON_OFF_SETTINGS_1. Any other class reaches DbC.Fail and then returns null.
        /// </summary>
        private DataPath GetLogicDataPath(CabinetBlocksDescription.LogicResource logic) {
            switch(logic.Class) {
            case CabinetBlocksDescription.ELogicResourceClass.OnOff:
                return this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.ON_OFF_SETTINGS_" + logic.Id));

            default:
                DbC.Fail(this, "Unknown input: " + logic);
                break;
            }
            return null;
        }

        private void ConfigureBlocks(CabinetBlock block) {
            // Serializes just this block, not the whole manager, and sends it as an execute
            // command to IOParameters.ConfigureBlocksCommand under the root path.
            CommandValue command = new CommandValue(ECommandState.Execute, _manager.Save(block));
            dataManager.Write(2105, this.RootPathProvider.FullDataPath.Append(new DataPath("IOParameters.ConfigureBlocksCommand")), command);
        }

        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here. The grid and buttons are child
            // controls and go through the base Dispose.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with the bordered grid panel above the button panel, at locations 0 and
        /// 426, both docked Top. SingleClickEdit opens a combo on the first click. The Remove
        /// button starts disabled until UpdateButtonStates runs. The control's own DataPath is the
        /// persistence parameter that ObserverValueChanged reads.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.advancedPanelButtons = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.buttonRemoveSelected = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.buttonAddBlock = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.grid = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
            this.dataRowTemplate = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.panelThemedGridBorder = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.advancedPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelThemedGridBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // advancedPanelButtons
            // 
            this.advancedPanelButtons.AutoSize = true;
            this.advancedPanelButtons.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.advancedPanelButtons.Controls.Add(this.buttonRemoveSelected);
            this.advancedPanelButtons.Controls.Add(this.buttonAddBlock);
            this.advancedPanelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedPanelButtons.Location = new System.Drawing.Point(24, 426);
            this.advancedPanelButtons.Name = "advancedPanelButtons";
            this.advancedPanelButtons.Padding = new System.Windows.Forms.Padding(8);
            this.advancedPanelButtons.Size = new System.Drawing.Size(666, 25);
            this.advancedPanelButtons.TabIndex = 1;
            // 
            // buttonRemoveSelected
            // 
            this.buttonRemoveSelected.AutoSize = true;
            this.buttonRemoveSelected.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.buttonRemoveSelected.Enabled = false;
            this.buttonRemoveSelected.Location = new System.Drawing.Point(176, 8);
            this.buttonRemoveSelected.Name = "buttonRemoveSelected";
            this.buttonRemoveSelected.Size = new System.Drawing.Size(144, 9);
            this.buttonRemoveSelected.TabIndex = 1;
            this.buttonRemoveSelected.Click += new System.EventHandler(this.buttonRemoveSelected_Click);
            // 
            // buttonAddBlock
            // 
            this.buttonAddBlock.AutoSize = true;
            this.buttonAddBlock.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.buttonAddBlock.Location = new System.Drawing.Point(16, 8);
            this.buttonAddBlock.Name = "buttonAddBlock";
            this.buttonAddBlock.Size = new System.Drawing.Size(144, 9);
            this.buttonAddBlock.TabIndex = 0;
            this.buttonAddBlock.Click += new System.EventHandler(this.buttonAddBlock_Click);
            // 
            // panelThemedGridBorder
            // 
            this.panelThemedGridBorder.AutoSize = true;
            this.panelThemedGridBorder.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelThemedGridBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelThemedGridBorder.Controls.Add(this.grid);
            this.panelThemedGridBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelThemedGridBorder.Location = new System.Drawing.Point(24, 0);
            this.panelThemedGridBorder.Name = "panelThemedGridBorder";
            this.panelThemedGridBorder.Size = new System.Drawing.Size(666, 426);
            this.panelThemedGridBorder.TabIndex = 0;
            // 
            // grid
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.grid, true);
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.DataRowTemplate = this.dataRowTemplate;
            this.grid.Dock = System.Windows.Forms.DockStyle.Top;
            this.grid.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowSelectorPane.Visible = false;
            this.grid.SingleClickEdit = true;
            this.grid.Size = new System.Drawing.Size(664, 424);
            this.grid.TabIndex = 0;
            this.grid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.OnVisibleFrozenColumnDependent;
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AllowSort = false;
            // 
            // CabinetBlocksContainer
            // 
            this.Controls.Add(this.advancedPanelButtons);
            this.Controls.Add(this.panelThemedGridBorder);
            this.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters.CabinetBlocksPersistence");
            this.DataPathValid = true;
            this.LabelSettings.Visible = false;
            this.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
            this.Name = "CabinetBlocksContainer";
            this.Size = new System.Drawing.Size(690, 528);
            this.VirtualDeviceParameter = true;
            this.advancedPanelButtons.ResumeLayout(false);
            this.advancedPanelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelThemedGridBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

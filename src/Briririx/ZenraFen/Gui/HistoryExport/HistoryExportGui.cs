/*
 * Drives a history export screen. Picking a segment in the navigation tree binds the
 * last-export-date label to that segment, freezes the session and sends an
 * InitializeExportSettings start command carrying the segment index. The same selection decides
 * whether the settings panel or the hint message is shown. The export type radio group selects
 * which localized filter the save dialog uses, and the dialog's OK result fills the export file
 * name. Connection changes enable or disable the start/cancel section, and the start button
 * applies pending session edits before the bound start command takes effect. The filter strings
 * are built during resource initialization, so they exist only from that point on.
 */
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;

using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using Briririx.DataTypes;


namespace Briririx.ZenraFen.Gui.HistoryExport
{
    /// <summary>Summary description for HistoryExportGui.</summary>
    public class HistoryExportGui : Briririx.ZenraFen.Controls.DirectAdmCommBaseForm
    {
        /// <summary>
        /// Save dialog filter for the CSV export type: a localized character-separated text entry
        /// plus an all-files entry.
        /// </summary>
        private string exportCsvFilter;
        /// <summary>
        /// Save dialog filter for the HIS export type: a localized binary description with the
        /// "*.his" pattern plus an all-files entry.
        /// </summary>
        private string exportHisFilter;
        /// <summary>
        /// Three handlers use this one dialog: ButtonSetExportFile_Click shows it, the closed
        /// handler reads its FileName, and the export-type handler sets its Filter.
        /// </summary>
        private SaveFileDialog saveExportFileDialog;

        /// <summary>
        /// Owns statusBarProgress, which receives it in its constructor, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelExportSettings;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionExportSettings;
        /// <summary>
        /// Bound to HistoryExport.ExportUntilReboot, with panelHistoryExport as its root path
        /// provider.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckbox1;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox integerTextboxNumberOfEntries;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionExportType;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel1;
        /// <summary>
        /// Set to read-only in InitializeComponent, so this class changes its value only from the
        /// save dialog's closed handler.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxExportFileName;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonSetFile;
        /// <summary>
        /// Bound to HistoryExport.ExportType; its ValueChanged event drives the save dialog filter.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup radionButtonExportType;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionExportGeneral;
        /// <summary>
        /// InitializeComponent gives this label no DataPath; the selection handler assigns one for
        /// each selected segment.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelLastExportDate;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionHistoryCommands;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonCancel;
        /// <summary>
        /// Shows progress from HistoryExport.CommandContainer.Progress.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress statusBarProgress;
        /// <summary>
        /// Shows HistoryExport.FinishedStatus.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel1;
        /// <summary>
        /// Shows HistoryExport.FinishedSubStatus as a multi-line label.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel2;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonStart;
        /// <summary>
        /// Root path provider for the export controls; its DataPathValid follows the tree's
        /// navigation level.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelHistoryExport;
        /// <summary>
        /// Hint area that replaces panelExportSettings while no segment is selected.
        /// </summary>
        private MessageArea messageArea1;
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;

        /// <summary>Creates the history export control and subscribes to session and connection changes.</summary>
        public HistoryExportGui()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The session handler is empty, so this subscription has no visible effect.
            guiManager.SessionStateChanged += new SessionStateChangedEventHandler(this.GuiManager_SessionStateChanged);
            // Connection changes re-run the visibility logic, so the command section follows the
            // connection state.
            guiManager.ConnectionStateChanged += new ConnectionStateChangedEventHandler(this.GuiManager_ConnectionStateChanged);

            // Called once here so panelHistoryExport's DataPathValid matches the tree's navigation
            // level before any NavigationLevelChanged event arrives.
            treeViewAdmSelector_NavigationLevelChanged(this, EventArgs.Empty);

        }

        /// <summary>
        /// Builds the two filter strings, syncs the dialog filter to the current export type, and
        /// fills the hint message. All three steps need the resource manager provided by this
        /// initialization.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);
            // Local alias for the GetString and GetImage calls; the filter generator calls still
            // read resourceManagerProvider.ResourceManager directly.
            IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

            // initialize dynamic text strings
            exportCsvFilter = FileDialogFilterGenerator.Generate(resourceManagerProvider.ResourceManager,
                new FilterItem(
                    FileFormat.Text,
                    resourceManager.GetString(
                        "Briririx.ZenraFen.Gui.HistoryExport", // Resource section where elements must be added, created only in an empty solution
                        "FileOpenDialog.HistoryTextFileFormat.Description",    // Id of the resource element, created only in an empty solution
                        "d8481b54-38a6-4b5c-ac5f-c6750d8b9cba", // Id of the resource element, created only in an empty solution
                        "Character separated Textfile",
                        "Text shown in File Type Combobox of File Open Dialog to filter the files in the current folder.")    // Default text shown in Default language only when creating the resource element,
                ),
                new FilterItem(
                    FileFormat.AllFiles
                )
            );

            // The binary format has no predefined FileFormat entry, so its filter is built from a
            // localized description and the "*.his" pattern.
            exportHisFilter = FileDialogFilterGenerator.Generate(resourceManagerProvider.ResourceManager,
                new FilterItem(
                    resourceManager.GetString(
                        "Briririx.ZenraFen.Gui.HistoryExport", // Resource section where elements must be added, created only in an empty solution
                        "FileOpenDialog.HistoryBinaryFileFormat.Description",    // Id of the resource element, created only in an empty solution
                        "0ea4de4c-cf5f-4ccf-b1fd-0353821d7038", // Id of the resource element, created only in an empty solution
                        "Binary History File",
                        "Text shown in File Type Combobox of File Open Dialog to filter the files in the current folder."),    // Default text shown in Default language only when creating the resource element,
                    "*.his"
                ),
                new FilterItem(
                    FileFormat.AllFiles
                )
            );

            // Runs once the filter strings exist, so the save dialog gets the filter matching the
            // export type already shown; calling it earlier would assign null filters.
            radionButtonExportType_ValueChanged(this, EventArgs.Empty);

            // A single placeholder message is added first so the localized text and image can be
            // set on index 0; this handler must not add a second one.
            messageArea1.Messages.Add(new MessageTemplate(string.Empty, string.Empty));
            // The hint text replaces the empty placeholder; UpdateVisibilityExportContainer
            // decides when messageArea1 is shown.
            messageArea1.Messages[0].Text = resourceManager.GetString(
                                                "Briririx.ZenraFen.Gui.HistoryExport",
                                                "NoValidSegmentSelectedPanel.Text",
                                                "29b3d8df-5a92-40f1-bba9-82ce0152aae7",
                                                "Please select a segment from the navigation tree on the left side to enable recording functionality.",
                                                "Text shown on record settings sub-tabpage in osci when the navigation tree has no valid segment selected (ZenraFen tree)");
            // GetImage's result is cast to System.Drawing.Image before it is assigned to the
            // message.
            messageArea1.Messages[0].Image = (System.Drawing.Image)resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information", "d726d91c-a10f-4fd8-acbb-3094381290e9");
        }

        /// <summary>
        /// Session state changes alter nothing on this screen.
        /// </summary>
        private void GuiManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
        {
        }

        /// <summary>
        /// A connection change can enable or disable the start/cancel section, so visibility is
        /// re-evaluated.
        /// </summary>
        private void GuiManager_ConnectionStateChanged(Object sender, ConnectionStateChangedEventArgs e)
        {
            // The panel/hint split it also re-applies depends only on SegmentIndex, not on the
            // connection.
            UpdateVisibilityExportContainer();
        }

        /// <summary>
        /// The save dialog is shown through the interaction manager, and its result is handled
        /// asynchronously in the closed handler.
        /// </summary>
        private void ButtonSetExportFile_Click(object sender, EventArgs e)
        {
            // The dialog opens with whatever Filter the export-type handler assigned last.
            interactionManager.ShowCommonDialog(saveExportFileDialog, new CommonDialogClosedEventHandler(SaveExportFileDialog_ClosedEventHandler));
        }

        /// <summary>
        /// Only an OK result copies the chosen path into the file name textbox, which is read-only
        /// for direct typing; cancelling keeps the previous name.
        /// </summary>
        private void SaveExportFileDialog_ClosedEventHandler(object sender, CommonDialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.OK)
            {
                // The full chosen path goes into the textbox bound to HistoryExport.Filename.
                stringTextboxExportFileName.Value = saveExportFileDialog.FileName;
            }
        }

        /// <summary>
        /// Chooses the save dialog filter from the selected export type; a null value or any type
        /// other than Csv and Binary clears the filter.
        /// </summary>
        private void radionButtonExportType_ValueChanged(object sender, System.EventArgs e)
        {
            // Value is an object, and unboxing a null reference to an enum throws, so null is
            // handled before any cast.
            if (radionButtonExportType.Value != null)
            {
                if ((HistoryExportTypeEnum)radionButtonExportType.Value == HistoryExportTypeEnum.CSV)
                {
                    saveExportFileDialog.Filter = exportCsvFilter;
                }
                else if ((HistoryExportTypeEnum)radionButtonExportType.Value == HistoryExportTypeEnum.HIS)
                {
                    saveExportFileDialog.Filter = exportHisFilter;
                }
                else
                {
                    // An empty Filter string leaves the save dialog without a file type list.
                    saveExportFileDialog.Filter = "";
                }
            }
            else
            {
                // With no export type selected yet, the dialog also gets no filter.
                saveExportFileDialog.Filter = "";
            }
        }

        /// <summary>
        /// Write completion callback for InitializeExportSettings; a failed result only trips a
        /// design-by-contract assertion, the screen state is left as it is.
        /// </summary>
        private void InitializationFinished(CoDIAException exception, int[] clientRefs)
        {
            // The clientRefs argument is not used; only the success flag of the write result is
            // checked.
            DbC.Assert(this, exception.IsSuccess(), "Initialization failed.");
        }

        /// <summary>
        /// Wired to the tree's AdmSelectionChanged event in InitializeComponent.
        /// </summary>
        private void treeViewAdmSelector_AdmSelectionChanged(object sender, EventArgs e)
        {
            // A negative SegmentIndex means no segment is selected in the tree; the date label is
            // then unbound and the hint message takes the place of the settings panel.
            if (this.treeViewAdmSelector.SegmentIndex >= 0)
            {
                // The tree's AdmAddress is shifted down by one to index TransducerBlockAdm, while
                // SegmentIndex is used as is; with AdmAddress 3 and SegmentIndex 2 the path is
                // "TransducerBlockAdm[2].Segment[2].LastHistoryExportDate".
                string dataPath = String.Format("TransducerBlockAdm[{0}].Segment[{1}].LastHistoryExportDate", (this.treeViewAdmSelector.AdmAddress - 1), this.treeViewAdmSelector.SegmentIndex);
                // A new DataPath replaces the previous segment's binding on every valid selection.
                this.universalLabelLastExportDate.DataPath = new DataPath(dataPath);
                this.universalLabelLastExportDate.DataPathValid = true;

                // The session is frozen before the InitializeExportSettings write so the export
                // settings controls do not pick up edits while the segment's settings are being
                // loaded.
                guiManager.FreezeSession();

                // The segment index is passed as the single string argument of the
                // InitializeExportSettings start command; completion is reported to
                // InitializationFinished.
                dataAccessManager.Write(
                    0,
                    new DataPath("InitializeExportSettings"),
                    new CommandValue(ECommandState.Start, new String[] { this.treeViewAdmSelector.SegmentIndex.ToString() }),
                    new WriteCompleteNotificationDelegate(InitializationFinished)
                );
            }
            else
            {
                // The previous DataPath stays assigned; only its validity is switched off until
                // another segment is chosen.
                this.universalLabelLastExportDate.DataPathValid = false;
            }

            // Runs for both branches so panel and hint visibility always follow the current
            // selection.
            UpdateVisibilityExportContainer();
        }

        /// <summary>
        /// Keeps the start/cancel section usable only while connected, and shows either the
        /// settings panel or the hint message, never both, depending on whether a segment is
        /// selected.
        /// </summary>
        private void UpdateVisibilityExportContainer()
        {
            // Evaluated on every call, so connection and selection handlers both keep this
            // section's Enabled state current.
            parameterSectionHistoryCommands.Enabled = (guiManager.ConnectionState == ConnectionState.Connected);

            if (this.treeViewAdmSelector.SegmentIndex >= 0)
            {
                // The two Visible flags are always set as a pair, so exactly one of panel and hint
                // is shown.
                panelExportSettings.Visible = true;
                messageArea1.Visible = false;
            }
            else
            {
                panelExportSettings.Visible = false;
                messageArea1.Visible = true;
            }
        }

        /// <summary>
        /// Handler of the start button: pending edits are applied only when the session is dirty or
        /// partially dirty; a clean session is left untouched.
        /// </summary>
        private void commandButton2_ButtonClick(object sender, System.EventArgs e)
        {
            // The bitwise AND is non-zero as soon as any flag contained in DirtyStates is set in
            // the current SessionState.
            if ((guiManager.SessionState & SessionStates.DirtyStates) != SessionStates.None) // session dirty || partially dirty
            {
                // This method does not write HistoryExport.Start itself; it only applies pending
                // edits.
                guiManager.ApplySession();
            }
        }

        /// <summary>
        /// The export panel's data paths are only valid on the HistorySetting navigation level.
        /// </summary>
        private void treeViewAdmSelector_NavigationLevelChanged(Object sender, EventArgs e)
        {
            // Any level other than HistorySetting sets this to false and invalidates the panel's
            // data paths.
            panelHistoryExport.DataPathValid = (this.treeViewAdmSelector.NavigationLevel == ZenraFenNavigationLevel.HistorySetting);
        }


        #region ComponentDesigner generated code

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the base Dispose runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saveExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelHistoryExport = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.panelExportSettings = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.parameterSectionHistoryCommands = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.universalLabel2 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.commandButtonCancel = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.commandButtonStart = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.parameterSectionExportSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.booleanCheckbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.integerTextboxNumberOfEntries = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.parameterSectionExportType = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.advancedPanel1 = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.stringTextboxExportFileName = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.commandButtonSetFile = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.radionButtonExportType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.parameterSectionExportGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.universalLabelLastExportDate = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.messageArea1 = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.statusBarProgress = new PrireLin.Frameworks.GUIBase.StandardControls.Components.StatusBarProgress(this.components);
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).BeginInit();
            this.advancedPanelSegment.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHistoryExport)).BeginInit();
            this.panelHistoryExport.SuspendLayout();
            this.panelExportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionHistoryCommands)).BeginInit();
            this.parameterSectionHistoryCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportSettings)).BeginInit();
            this.parameterSectionExportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckbox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxNumberOfEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportType)).BeginInit();
            this.parameterSectionExportType.SuspendLayout();
            this.advancedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxExportFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonSetFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radionButtonExportType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportGeneral)).BeginInit();
            this.parameterSectionExportGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelLastExportDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.SetManagedByGuiFramework(this.treeViewAdmSelector, true);
            // 
            // treeViewAdmSelector
            // 
            this.treeViewAdmSelector.RequireUIMode = true;
            this.treeViewAdmSelector.Size = new System.Drawing.Size(180, 430);
            this.treeViewAdmSelector.TemplateFilter = "History";
            this.treeViewAdmSelector.VT.InheritNodeDisabledState = true;
            this.treeViewAdmSelector.NavigationLevelChanged += new System.EventHandler(this.treeViewAdmSelector_NavigationLevelChanged);
            this.treeViewAdmSelector.AdmSelectionChanged += new System.EventHandler(this.treeViewAdmSelector_AdmSelectionChanged);
            // 
            // advancedPanelSegment
            // 
            this.advancedPanelSegment.Controls.Add(this.panelHistoryExport);
            this.advancedPanelSegment.Controls.Add(this.messageArea1);
            this.advancedPanelSegment.Location = new System.Drawing.Point(213, 9);
            this.advancedPanelSegment.Size = new System.Drawing.Size(729, 471);
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(944, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(944, 71);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(855, 25);
            // 
            // panelContent
            // 
            this.panelContent.Location = new System.Drawing.Point(0, 106);
            this.panelContent.Size = new System.Drawing.Size(944, 482);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 588);
            this.panelActionArea.Size = new System.Drawing.Size(944, 45);
            // 
            // panelHistoryExport
            // 
            this.panelHistoryExport.AutoScroll = true;
            this.panelHistoryExport.Controls.Add(this.panelExportSettings);
            this.panelHistoryExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHistoryExport.Location = new System.Drawing.Point(0, 16);
            this.panelHistoryExport.Name = "panelHistoryExport";
            this.panelHistoryExport.Size = new System.Drawing.Size(729, 455);
            this.panelHistoryExport.TabIndex = 4;
            // 
            // panelExportSettings
            // 
            this.panelExportSettings.AutoSize = true;
            this.panelExportSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelExportSettings.Controls.Add(this.parameterSectionHistoryCommands);
            this.panelExportSettings.Controls.Add(this.parameterSectionExportSettings);
            this.panelExportSettings.Controls.Add(this.parameterSectionExportType);
            this.panelExportSettings.Controls.Add(this.parameterSectionExportGeneral);
            this.panelExportSettings.Location = new System.Drawing.Point(0, 0);
            this.panelExportSettings.Name = "panelExportSettings";
            this.panelExportSettings.Padding = new System.Windows.Forms.Padding(8);
            this.panelExportSettings.Size = new System.Drawing.Size(600, 373);
            this.panelExportSettings.TabIndex = 2;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionHistoryCommands, true);
            // 
            // parameterSectionHistoryCommands
            // 
            this.parameterSectionHistoryCommands.AutoSize = true;
            this.parameterSectionHistoryCommands.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionHistoryCommands.Controls.Add(this.universalLabel2);
            this.parameterSectionHistoryCommands.Controls.Add(this.universalLabel1);
            this.parameterSectionHistoryCommands.Controls.Add(this.commandButtonCancel);
            this.parameterSectionHistoryCommands.Controls.Add(this.commandButtonStart);
            this.parameterSectionHistoryCommands.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionHistoryCommands.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionHistoryCommands.HeaderCaption.Text = "Start Export";
            this.parameterSectionHistoryCommands.Location = new System.Drawing.Point(8, 226);
            this.parameterSectionHistoryCommands.Name = "parameterSectionHistoryCommands";
            this.parameterSectionHistoryCommands.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.parameterSectionHistoryCommands.Size = new System.Drawing.Size(584, 139);
            this.parameterSectionHistoryCommands.TabIndex = 3;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabel2, true);
            // 
            // universalLabel2
            // 
            this.universalLabel2.AutoSize = true;
            this.universalLabel2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.FinishedSubStatus");
            this.universalLabel2.DataPathValid = true;
            this.universalLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabel2.LabelOptions.MultiLine = true;
            this.universalLabel2.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.universalLabel2.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.universalLabel2.Location = new System.Drawing.Point(16, 107);
            this.guiManager.SetManagedByGuiFramework(this.universalLabel2, true);
            this.universalLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabel2.Name = "universalLabel2";
            this.universalLabel2.Size = new System.Drawing.Size(552, 16);
            this.universalLabel2.TabIndex = 4;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
            // 
            // universalLabel1
            // 
            this.universalLabel1.AutoSize = true;
            this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.FinishedStatus");
            this.universalLabel1.DataPathValid = true;
            this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.universalLabel1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.universalLabel1.Location = new System.Drawing.Point(16, 83);
            this.guiManager.SetManagedByGuiFramework(this.universalLabel1, true);
            this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabel1.Name = "universalLabel1";
            this.universalLabel1.Size = new System.Drawing.Size(552, 16);
            this.universalLabel1.TabIndex = 3;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonCancel, true);
            // 
            // commandButtonCancel
            // 
            this.commandButtonCancel.AutoSize = true;
            this.commandButtonCancel.ButtonOptions.FixedText = ">>";
            this.commandButtonCancel.ButtonOptions.Size = new System.Drawing.Size(370, 23);
            this.commandButtonCancel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Cancel");
            this.commandButtonCancel.DataPathValid = true;
            this.commandButtonCancel.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonCancel.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.DisplayText;
            this.commandButtonCancel.Location = new System.Drawing.Point(16, 52);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonCancel, true);
            this.commandButtonCancel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonCancel.Name = "commandButtonCancel";
            this.commandButtonCancel.RootPathProvider = this.panelHistoryExport;
            this.commandButtonCancel.Size = new System.Drawing.Size(552, 23);
            this.commandButtonCancel.TabIndex = 1;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonStart, true);
            // 
            // commandButtonStart
            // 
            this.commandButtonStart.AutoSize = true;
            this.commandButtonStart.ButtonOptions.FixedText = ">>";
            this.commandButtonStart.ButtonOptions.Size = new System.Drawing.Size(370, 23);
            this.commandButtonStart.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Start");
            this.commandButtonStart.DataPathValid = true;
            this.commandButtonStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandButtonStart.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.DisplayText;
            this.commandButtonStart.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonStart, true);
            this.commandButtonStart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.commandButtonStart.Name = "commandButtonStart";
            this.commandButtonStart.RootPathProvider = this.panelHistoryExport;
            this.commandButtonStart.Size = new System.Drawing.Size(552, 23);
            this.commandButtonStart.TabIndex = 5;
            this.commandButtonStart.ButtonClick += new System.EventHandler(this.commandButton2_ButtonClick);
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionExportSettings, true);
            // 
            // parameterSectionExportSettings
            // 
            this.parameterSectionExportSettings.AutoSize = true;
            this.parameterSectionExportSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionExportSettings.Controls.Add(this.booleanCheckbox1);
            this.parameterSectionExportSettings.Controls.Add(this.integerTextboxNumberOfEntries);
            this.parameterSectionExportSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionExportSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionExportSettings.HeaderCaption.Text = "Export Settings";
            this.parameterSectionExportSettings.Location = new System.Drawing.Point(8, 145);
            this.parameterSectionExportSettings.Name = "parameterSectionExportSettings";
            this.parameterSectionExportSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.parameterSectionExportSettings.Size = new System.Drawing.Size(584, 81);
            this.parameterSectionExportSettings.TabIndex = 2;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckbox1, true);
            // 
            // booleanCheckbox1
            // 
            this.booleanCheckbox1.AutoSize = true;
            this.booleanCheckbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.ExportUntilReboot");
            this.booleanCheckbox1.DataPathValid = true;
            this.booleanCheckbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckbox1.Location = new System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckbox1, true);
            this.booleanCheckbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.booleanCheckbox1.Name = "booleanCheckbox1";
            this.booleanCheckbox1.RootPathProvider = this.panelHistoryExport;
            this.booleanCheckbox1.Size = new System.Drawing.Size(552, 16);
            this.booleanCheckbox1.TabIndex = 2;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.integerTextboxNumberOfEntries, true);
            // 
            // integerTextboxNumberOfEntries
            // 
            this.integerTextboxNumberOfEntries.AutoSize = true;
            this.integerTextboxNumberOfEntries.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.NumberOfEntries");
            this.integerTextboxNumberOfEntries.DataPathValid = true;
            this.integerTextboxNumberOfEntries.Dock = System.Windows.Forms.DockStyle.Top;
            this.integerTextboxNumberOfEntries.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.integerTextboxNumberOfEntries, true);
            this.integerTextboxNumberOfEntries.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.integerTextboxNumberOfEntries.Name = "integerTextboxNumberOfEntries";
            this.integerTextboxNumberOfEntries.RootPathProvider = this.panelHistoryExport;
            this.integerTextboxNumberOfEntries.Size = new System.Drawing.Size(552, 20);
            this.integerTextboxNumberOfEntries.TabIndex = 1;
            this.integerTextboxNumberOfEntries.TextboxOptions.Size = new System.Drawing.Size(370, 20);
            this.integerTextboxNumberOfEntries.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionExportType, true);
            // 
            // parameterSectionExportType
            // 
            this.parameterSectionExportType.AutoSize = true;
            this.parameterSectionExportType.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionExportType.Controls.Add(this.advancedPanel1);
            this.parameterSectionExportType.Controls.Add(this.radionButtonExportType);
            this.parameterSectionExportType.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionExportType.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionExportType.HeaderCaption.Text = "Export Type";
            this.parameterSectionExportType.Location = new System.Drawing.Point(8, 61);
            this.parameterSectionExportType.Name = "parameterSectionExportType";
            this.parameterSectionExportType.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.parameterSectionExportType.Size = new System.Drawing.Size(584, 84);
            this.parameterSectionExportType.TabIndex = 1;
            // 
            // advancedPanel1
            // 
            this.advancedPanel1.AutoSize = true;
            this.advancedPanel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedPanel1.Controls.Add(this.stringTextboxExportFileName);
            this.advancedPanel1.Controls.Add(this.commandButtonSetFile);
            this.advancedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedPanel1.Location = new System.Drawing.Point(16, 45);
            this.advancedPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.advancedPanel1.Name = "advancedPanel1";
            this.advancedPanel1.Size = new System.Drawing.Size(552, 23);
            this.advancedPanel1.TabIndex = 2;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxExportFileName, true);
            // 
            // stringTextboxExportFileName
            // 
            this.stringTextboxExportFileName.AutoSize = true;
            this.stringTextboxExportFileName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Filename");
            this.stringTextboxExportFileName.DataPathValid = true;
            this.stringTextboxExportFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxExportFileName.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxExportFileName, true);
            this.stringTextboxExportFileName.Margin = new System.Windows.Forms.Padding(0, 0, 40, 0);
            this.stringTextboxExportFileName.Name = "stringTextboxExportFileName";
            this.stringTextboxExportFileName.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
            this.stringTextboxExportFileName.RootPathProvider = this.panelHistoryExport;
            this.stringTextboxExportFileName.Size = new System.Drawing.Size(512, 20);
            this.stringTextboxExportFileName.TabIndex = 0;
            this.stringTextboxExportFileName.TextboxOptions.Size = new System.Drawing.Size(330, 20);
            this.stringTextboxExportFileName.TreatReadonlyAsDisabled = true;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandButtonSetFile, true);
            // 
            // commandButtonSetFile
            // 
            this.commandButtonSetFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.commandButtonSetFile.AutoSize = true;
            this.commandButtonSetFile.ButtonOptions.Size = new System.Drawing.Size(32, 23);
            this.commandButtonSetFile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.Browse");
            this.commandButtonSetFile.DataPathValid = true;
            this.commandButtonSetFile.LabelSettings.ShowColon = false;
            this.commandButtonSetFile.LabelSettings.Visible = false;
            this.commandButtonSetFile.Location = new System.Drawing.Point(520, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandButtonSetFile, true);
            this.commandButtonSetFile.Name = "commandButtonSetFile";
            this.commandButtonSetFile.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Visible;
            this.commandButtonSetFile.RootPathProvider = this.panelHistoryExport;
            this.commandButtonSetFile.Size = new System.Drawing.Size(32, 23);
            this.commandButtonSetFile.TabIndex = 1;
            this.commandButtonSetFile.ButtonClick += new System.EventHandler(this.ButtonSetExportFile_Click);
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.radionButtonExportType, true);
            // 
            // radionButtonExportType
            // 
            this.radionButtonExportType.AutoSize = true;
            this.radionButtonExportType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.ExportType");
            this.radionButtonExportType.DataPathValid = true;
            this.radionButtonExportType.Dock = System.Windows.Forms.DockStyle.Top;
            this.radionButtonExportType.GroupOptions.Size = new System.Drawing.Size(370, 0);
            this.radionButtonExportType.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.radionButtonExportType.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.radionButtonExportType, true);
            this.radionButtonExportType.Name = "radionButtonExportType";
            this.radionButtonExportType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.radionButtonExportType.RootPathProvider = this.panelHistoryExport;
            this.radionButtonExportType.Size = new System.Drawing.Size(552, 24);
            this.radionButtonExportType.TabIndex = 1;
            this.radionButtonExportType.ValueChanged += new System.EventHandler(this.radionButtonExportType_ValueChanged);
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionExportGeneral, true);
            // 
            // parameterSectionExportGeneral
            // 
            this.parameterSectionExportGeneral.AutoSize = true;
            this.parameterSectionExportGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionExportGeneral.Controls.Add(this.universalLabelLastExportDate);
            this.parameterSectionExportGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionExportGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionExportGeneral.HeaderCaption.Text = "General";
            this.parameterSectionExportGeneral.Location = new System.Drawing.Point(8, 8);
            this.parameterSectionExportGeneral.Name = "parameterSectionExportGeneral";
            this.parameterSectionExportGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.parameterSectionExportGeneral.Size = new System.Drawing.Size(584, 53);
            this.parameterSectionExportGeneral.TabIndex = 0;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelLastExportDate, true);
            // 
            // universalLabelLastExportDate
            // 
            this.universalLabelLastExportDate.AutoSize = true;
            this.universalLabelLastExportDate.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Date;
            this.universalLabelLastExportDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelLastExportDate.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.universalLabelLastExportDate.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelLastExportDate, true);
            this.universalLabelLastExportDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabelLastExportDate.Name = "universalLabelLastExportDate";
            this.universalLabelLastExportDate.Size = new System.Drawing.Size(552, 16);
            this.universalLabelLastExportDate.TabIndex = 1;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageArea1, true);
            // 
            // messageArea1
            // 
            this.messageArea1.AutoSize = true;
            this.messageArea1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageArea1.DefaultMessageLayout = PrireLin.Components.GUI.NativeControls.MessageArea.MessageLayout.LayoutAA;
            this.messageArea1.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageArea1.Location = new System.Drawing.Point(8, 8);
            this.messageArea1.Margin = new System.Windows.Forms.Padding(8);
            this.messageArea1.Name = "messageArea1";
            this.messageArea1.Size = new System.Drawing.Size(713, 0);
            this.messageArea1.TabIndex = 5;
            // 
            // statusBarProgress
            // 
            this.statusBarProgress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("HistoryExport.CommandContainer.Progress");
            this.statusBarProgress.DataPathValid = true;
            this.guiManager.SetManagedByGuiFramework(this.statusBarProgress, true);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Cancel;
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(944, 45);
            this.actionArea.TabIndex = 0;
            // 
            // HistoryExportGui
            // 
            this.Name = "HistoryExportGui";
            this.Size = new System.Drawing.Size(944, 656);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewAdmSelector)).EndInit();
            this.advancedPanelSegment.ResumeLayout(false);
            this.advancedPanelSegment.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHistoryExport)).EndInit();
            this.panelHistoryExport.ResumeLayout(false);
            this.panelHistoryExport.PerformLayout();
            this.panelExportSettings.ResumeLayout(false);
            this.panelExportSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionHistoryCommands)).EndInit();
            this.parameterSectionHistoryCommands.ResumeLayout(false);
            this.parameterSectionHistoryCommands.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportSettings)).EndInit();
            this.parameterSectionExportSettings.ResumeLayout(false);
            this.parameterSectionExportSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckbox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextboxNumberOfEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportType)).EndInit();
            this.parameterSectionExportType.ResumeLayout(false);
            this.parameterSectionExportType.PerformLayout();
            this.advancedPanel1.ResumeLayout(false);
            this.advancedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxExportFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonSetFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radionButtonExportType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionExportGeneral)).EndInit();
            this.parameterSectionExportGeneral.ResumeLayout(false);
            this.parameterSectionExportGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelLastExportDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}

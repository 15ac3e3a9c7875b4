/*
 * A user control that lists snapshot reports, or ROReport entries in RO mode, in a grid and shows
 * the selected one in a report viewer below a splitter. A toolbar supplied from outside raises
 * events that map onto public methods for open, save, delete, print, Excel export, zoom and page
 * navigation. Most data work runs as commandExecuter commands keyed by static objects, and their
 * finished callbacks clear the busy flag and show errors. UpdateGrid refills the rows and restores
 * the selection, while UpdateToolbar and UpdateNavigationButtons recompute button states.
 * OnInitialize must run before any command or save dialog is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.DataTypes;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed.Grid;
using Xceed.Grid;
using PrireLin.Components.GUI.ShellControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using Briririx.Adm.Controls.Reporting;
using Briririx.DataTypes;
using Briririx.DataTypes.RelayOutputReport;
using Briririx.DataTypes.Snapshot;
using Briririx.Services.Snapshot;
using PaperKind = PerpetuumSoft.Reporting.DOM.PaperKind;
using NavigateEventArgs = Briririx.Adm.Controls.Reporting.NavigateEventArgs;

namespace Briririx.Adm.Controls.SnapshotExplorer
{
    public partial class SnapshotExplorer : ManagedControlContainerBase, IManagedDataComponent
    {
        /// <summary>
        /// Exposed through GridState so callers can tell whether the grid is mid-change. Delete,
        /// DeleteAll and file import set Updating before their asynchronous work starts.
        /// UpdateGrid, and the finished callbacks for import, delete and select, set Ready again.
        /// </summary>
        public enum SegmentSnapshotsGridState
        {
            Ready,
            Updating
        }

        /// <summary>
        /// Plain object instances compare only by reference, so each one is a distinct key. The
        /// same instance must be used to register the command in OnInitialize, to index
        /// commandExecuter and to call ExecuteControlCommand.
        /// </summary>
        private static readonly object CommandExecuterID_Select = new object();
        private static readonly object CommandExecuterID_DeleteSnapshot = new object();
        private static readonly object CommandExecuterID_DeleteAllSnapshots = new object();
        private static readonly object CommandExecuterID_DeleteROSnapshot = new object();
        private static readonly object CommandExecuterID_DeleteAllROSnapshots = new object();
        private static readonly object CommandExecuterID_OpenSnapshot = new object();
        private static readonly object CommandExecuterID_SaveSnapshot = new object();
        private static readonly object CommandExecuterID_SaveAllSnapshots = new object();
        private static readonly object CommandExecuterID_ExportToExcel = new object();

        /// <summary>
        /// Settings keys under which SetPaperKind and SetReportTemplate store the chosen paper kind
        /// name and template name in DtmFamilySettings. OnInitialize and SetReportTemplates read
        /// them back, so renaming a key drops any stored choice.
        /// </summary>
        public const string PersistencePaperKindKey = "SnapshotExplorer.PaperKind";
        public const string PersistenceReportStyleKey = "SnapshotExplorer.ReportStyle";

        /// <summary>
        /// Tested by SessionLocked: the session state is cast to int and ANDed with this mask, so
        /// any set bit inside 0x0FF0 counts as locked. For example a state of 0x0020 gives 0x0020
        /// &amp; 0x0FF0 = 0x0020, which is locked, while 0x1001 gives 0, which is unlocked.
        /// </summary>
        private const int SessionStateBusyMask = 0x0FF0;

        /// <summary>
        /// Folder handed to the viewer with each RO report. It starts empty, and SetReportTemplates
        /// requires it to be non-empty, so RO display cannot pass that check until it holds a
        /// value. IManagedDataComponent.Initialize requests EnvironmentInformation.ResourcesPath
        /// with DeviceApplicationPath_Response as the callback.
        /// </summary>
        private string _resourcesPath = string.Empty;
        /// <summary>
        /// Segment numbers last handed to UpdateGrid, which the DeleteAll and ExportAll handlers
        /// join into their command argument. It stays null until UpdateGrid runs, and those
        /// handlers read its Length.
        /// </summary>
        private int[] _selectedSegmentNr;
        /// <summary>
        /// Printer-side paper kind that Print uses to pick a matching PaperSize. SetPaperKind maps
        /// the report paper kind onto it, and PrintDialog_Closed overwrites it with the size the
        /// document actually printed with.
        /// </summary>
        private System.Drawing.Printing.PaperKind _printPaperKind = System.Drawing.Printing.PaperKind.A4;
        private IReportViewerToolbar _toolbar;
        /// <summary>
        /// Entries of the paper size menu. OnInitialize fills it with A4 and Letter, but only when
        /// a toolbar is attached, and SetPaperKind searches it to mark the matching entry.
        /// </summary>
        private readonly List<ReportPaperKind> _paperKinds = new List<ReportPaperKind>();

        /// <summary>
        /// Watches SnapshotExplorer.SnapshotReport.SelectedReport. It is added to the data manager
        /// in IManagedDataComponent.Initialize, switched on by SelectCommandStateChanged and
        /// released in Release.
        /// </summary>
        private readonly Observer _selectedSnapshotReportsObserver;

        /// <summary>
        /// RO mode flag, written only by SetRoMode so that column visibility and auto-size stay in
        /// step with it. It decides which rows UpdateGrid builds, which delete commands and texts
        /// are used, which save filter is offered and how a selected row is displayed.
        /// </summary>
        private bool _isRo;
        /// <summary>
        /// RO reports supplied by the host. In RO mode UpdateGrid shows these instead of the
        /// snapshot list, and the selection handler finds the matching entry by turning each Id
        /// into a Guid.
        /// </summary>
        private ROReport[] _roReports;
        /// <summary>
        /// Names of the templates offered for the report on screen. SetReportTemplates rebuilds it
        /// and uses it to check whether the persisted template name is still valid.
        /// </summary>
        private readonly List<string> _reportTemplates = new List<string>();

        /// <summary>
        /// Message pair shown when an RO report cannot be displayed. It is built once in
        /// OnInitialize and reused by the selection handler, whereas the other error messages are
        /// created at the moment they are shown.
        /// </summary>
        private LocalizedString _errorShowReportTitle;
        private LocalizedString _errorShowReportText;

        /// <summary>
        /// Save dialog filters built in OnInitialize. _exportFilter offers PDF, RTF, text and .dms
        /// in that order, which matches FilterIndex cases 1 to 4 in ExportFileDialog_Closed.
        /// _exportAllFilter offers .dms only. _roExportFilter's single PDF entry is index 1, the
        /// PDF case.
        /// </summary>
        private string _exportFilter;
        private string _exportAllFilter;
        private string _roExportFilter;

        /// <summary>
        /// Busy flag. Write it through CommandIsActive so the toolbar is refreshed on each change.
        /// It takes the return value of ExecuteControlCommand and is cleared in every finished
        /// callback.
        /// </summary>
        private bool _commandIsActive;

        private SegmentSnapshotsGridState _segmentSnapshotsGridState;

        /// <summary>
        /// Wires the viewer, observer and layout handlers. The observer gets its subscription here
        /// but joins the data manager only in IManagedDataComponent.Initialize. SetRoMode is forced
        /// with the current false flag, so the Comment column becomes the auto-size column although
        /// the mode does not change.
        /// </summary>
        public SnapshotExplorer()
        {
            InitializeComponent();

            //Disabled because it is shown as status bar on main screen
            snapshotReportViewer.ShowStatusBar = false;
            snapshotReportViewer.DisplayThemedBorder = true;
            snapshotReportViewer.ReportBackColor = SystemColors.Control;

            snapshotReportViewer.ZoomChanged += snapshotReportViewer_ZoomChanged;
            snapshotReportViewer.PageChanged += snapshotReportViewer_PageChanged;

            _selectedSnapshotReportsObserver = new Observer(this);
            _selectedSnapshotReportsObserver.Update += SelectedSnapshotReportObserver_Update;
            _selectedSnapshotReportsObserver.AddSubscription(0, new DataPath(@"SnapshotExplorer.SnapshotReport.SelectedReport"));

            SetRoMode(_isRo, true);

            // Until the user drags the splitter, each resize keeps the grid panel at a quarter of
            // the control height. splitterHorizontal_SplitterMoved then removes both handlers, so
            // a manual split is kept from then on.
            SizeChanged += SnapshotExplorer_SizeChanged;
            splitterHorizontal.SplitterMoved += splitterHorizontal_SplitterMoved;
        }

        #region Public Properties

        /// <summary>
        /// The toolbar comes from outside and may be null. Every method that touches it checks for
        /// null first.
        /// </summary>
        [Browsable(true)]
        public IReportViewerToolbar ReportViewerToolbar
        {
            get
            {
                return _toolbar;
            }
            set
            {
                // Assigning the same toolbar again returns early, so its events are never
                // subscribed twice.
                if (ReferenceEquals(value, _toolbar))
                {
                    return;
                }

                // The previous toolbar is unhooked before it is replaced, so it stops driving this
                // control.
                if (_toolbar != null)
                {
                    _toolbar.Open -= Toolbar_Open;
                    _toolbar.Save -= Toolbar_Save;
                    _toolbar.SaveAll -= Toolbar_SaveAll;
                    _toolbar.Delete -= Toolbar_Delete;
                    _toolbar.DeleteAll -= Toolbar_DeleteAll;
                    _toolbar.Print -= Toolbar_Print;
                    _toolbar.ExportToExcel -= Toolbar_ExportToExcel;
                    _toolbar.PaperKindChanged -= Toolbar_PaperKindChanged;
                    _toolbar.ReportTemplateChanged -= Toolbar_ReportTemplateChanged;
                    _toolbar.Zoom -= Toolbar_Zoom;
                    _toolbar.Navigate -= Toolbar_Navigate;
                }

                _toolbar = value;

                // Buttons and the paper kind menu are built only in OnInitialize. A toolbar
                // assigned after initialization gets its events wired here, but it receives no
                // Initialize call and no paper kind entries.
                if (_toolbar != null)
                {
                    _toolbar.Open += Toolbar_Open;
                    _toolbar.Save += Toolbar_Save;
                    _toolbar.SaveAll += Toolbar_SaveAll;
                    _toolbar.Delete += Toolbar_Delete;
                    _toolbar.DeleteAll += Toolbar_DeleteAll;
                    _toolbar.Print += Toolbar_Print;
                    _toolbar.ExportToExcel += Toolbar_ExportToExcel;
                    _toolbar.PaperKindChanged += Toolbar_PaperKindChanged;
                    _toolbar.ReportTemplateChanged += Toolbar_ReportTemplateChanged;
                    _toolbar.Zoom += Toolbar_Zoom;
                    _toolbar.Navigate += Toolbar_Navigate;
                }
            }
        }

        /// <summary>
        /// Plain setter with no side effects. SetPaperKind writes it after rendering, and Print
        /// reads the backing field.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.Drawing.Printing.PaperKind PrintPaperKind
        {
            get
            {
                return _printPaperKind;
            }

            set
            {
                _printPaperKind = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ROReport[] RoReports
        {
            get
            {
                return _roReports;
            }

            set
            {
                _roReports = value;
            }
        }

        /// <summary>
        /// Setting goes through SetRoMode without force, so the auto-size column changes only when
        /// the mode actually flips. The rows are not rebuilt here; UpdateGrid must be called to
        /// show the other kind of row.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsRoMode
        {
            get
            {
                return _isRo;
            }

            set
            {
                SetRoMode(value, false);
            }
        }

        [Browsable(false)]
        public SegmentSnapshotsGridState GridState
        {
            get
            {
                return _segmentSnapshotsGridState;
            }
        }

        /// <summary>
        /// Public read view of the busy flag. The private CommandIsActive setter is the one that
        /// also refreshes the toolbar.
        /// </summary>
        [Browsable(false)]
        public bool CommandActive
        {
            get
            {
                return _commandIsActive;
            }
        }

        #endregion

        #region Initialization And Finalization

        /// <summary>
        /// Builds localized dialog titles, save filters, column titles and messages, then registers
        /// commandExecuter and its nine commands. Only when a toolbar is already attached does it
        /// build the buttons and restore the paper kind. Commands and save filters do not exist
        /// before this runs.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            IResourceManager resourceManager = ResourceManager;

            // Fill filter for dialogs
            string snapshotFileFormat = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "FileOpenSaveDialog.SnapshotFileFormat.Description",
                "b24d63cb-c5ca-46be-ba6c-855e49240ced",
                "Diagnostic Module Snapshot",
                "Text shown in File Type Combobox of File Open/Save Dialog to filter the files in the current folder.");
            // The two format descriptions are reused in several of the filters below.
            var csvFileFormat = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "FileOpenSaveDialog.CSVTextFileFormat.Description",
                "79a33eab-1b59-44f4-8faa-816bdf9d3e18",
                "Character separated Textfile",
                "Text shown in File Type Combobox of File Open/Save Dialog to filter the files in the current folder.");

            openFileDialog.Title = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "FileOpenDialog.Title",
                "ca5c281c-5f70-4f06-dravevio6-40b92022a20f",
                "Open Snapshot File",
                "Title of the file open dialog that opens a snapshot file.");
            openFileDialog.Filter = FileDialogFilterGenerator.Generate(
                resourceManager,
                new FilterItem(snapshotFileFormat, "*.dms"),
                new FilterItem(FileFormat.AllFiles));

            saveFileDialog.Title = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "FileSaveDialog.Title",
                "5c29921c-1cd5-4c9c-b413-61817df3e898",
                "Save Snapshot File",
                "Title of the file save dialog that saves a snapshot file.");

            // The order of these four items fixes the FilterIndex values that
            // ExportFileDialog_Closed switches on: 1 PDF, 2 RTF, 3 text, 4 .dms. Reordering them
            // changes which export runs for a chosen format.
            _exportFilter = FileDialogFilterGenerator.Generate(
                resourceManager,
                new FilterItem(FileFormat.Pdf),
                new FilterItem(FileFormat.Rtf),
                new FilterItem(FileFormat.Text, csvFileFormat),
                new FilterItem(snapshotFileFormat, "*.dms"));

            // Export all offers only the native .dms format. The command receives the file name
            // together with the segment numbers.
            _exportAllFilter = FileDialogFilterGenerator.Generate(
                resourceManager,
                new FilterItem(snapshotFileFormat, "*.dms"));

            _roExportFilter = FileDialogFilterGenerator.Generate(resourceManager, new FilterItem(FileFormat.Pdf));

            // Column titles are localized here and replace the designer defaults. ResultImage
            // keeps its blank title.
            columnDate.Title = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "SegmentSnapshotsGrid.ColumnDate.Title",
                "a9c75085-9f4b-4de5-a21c-5b104ecad109",
                "Date",
                "Title text for the column");
            columnResultString.Title = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "SegmentSnapshotsGrid.ResultString.Title",
                "b59d5285-5b20-4c36-ac56-17e7c2676373",
                "Result",
                "Title text for the column");
            columnComment.Title = resourceManager.GetString(
                "SnapshotExplorerControl.Strings",
                "SegmentSnapshotsGrid.ColumnComment.Title",
                "c0908b73-fb81-4b69-8914-fe74e7c2294f",
                "Comment",
                "Title text for the column");

            // Built once and reused by the RO display path in the selection handler.
            _errorShowReportTitle = new LocalizedString(
                "SnapshotExplorerControl.Strings",
                "ErrorMessage.ShowReport.Title",
                "cc4cb002-be16-4ed5-811d-3545d416452e",
                "Show report",
                "Title for the messagebox that is shown, when an error occurred while attempting to show the selected report.");
            _errorShowReportText = new LocalizedString(
                "SnapshotExplorerControl.Strings",
                "ErrorMessage.ShowReport.Text",
                "00000000-0003-0000-0025-000000000018",
                "An error occurred while attempting to show the selected report!",
                "Text for the messagebox that is shown, when an error occurred while attempting to show the selected report.");

            // The executer is registered with ControlManager before any command is added to it.
            // Each command is then bound to a data path under SnapshotExplorer and later looked up
            // by its static key.
            ControlManager.RegisterManageableControl(commandExecuter);

            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_Select,
                new DataPath("SnapshotExplorer.SnapshotReport.Select"));
            // Select and Excel export set IgnoreUserCapabilityLock on their parameter state; the
            // other commands keep the default.
            commandExecuter[CommandExecuterID_Select].ParameterState.IgnoreUserCapabilityLock = true;
            // Only Select reports state changes here. Its handler switches the observer on once
            // and then unsubscribes itself.
            commandExecuter[CommandExecuterID_Select].CommandStateChanged += SelectCommandStateChanged;

            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_DeleteSnapshot,
                new DataPath("SnapshotExplorer.SnapshotReport.Delete"));
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_DeleteAllSnapshots,
                new DataPath("SnapshotExplorer.SnapshotReport.DeleteAll"));
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_OpenSnapshot,
                new DataPath("SnapshotExplorer.SnapshotReport.Import"));
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_SaveSnapshot,
                new DataPath("SnapshotExplorer.SnapshotReport.Export"));
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_SaveAllSnapshots,
                new DataPath("SnapshotExplorer.SnapshotReport.ExportAll"));
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_DeleteROSnapshot,
                new DataPath("SnapshotExplorer.RelayOutputReport.Delete"));
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_DeleteAllROSnapshots,
                new DataPath("SnapshotExplorer.RelayOutputReport.DeleteAll"));
            // Registered with a state callback that recomputes the toolbar, because
            // ExcelExportEnabled reads this command's IsEnabled.
            commandExecuter.AddCommandExecutionControl(
                CommandExecuterID_ExportToExcel,
                new DataPath("SnapshotExplorer.SnapshotReport.ExportToExcel"),
                ExportSnapshotReportToExcel_StateChanged);
            commandExecuter[CommandExecuterID_ExportToExcel].ParameterState.IgnoreUserCapabilityLock = true;

            // With no toolbar attached, no buttons, paper kinds or persisted paper kind are set
            // up, and the viewer keeps its own paper setting.
            if (_toolbar != null)
            {
                // Each entry pairs a ToolType with its localized tooltip or label. ZoomText and
                // NavigateText carry format strings; formatted with a zoom of 1.25 the zoom text
                // reads "Zoom: 125%", and page 2 of 5 reads "Page: 2/5".
                var properties = new List<ToolbuttonProperties>();

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.Open,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonOpenSnapshot.Tooltip",
                            "a2be8979-933c-4e8c-b53e-f25c0298bf66",
                            "Open Report",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.Save,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonSaveSnapshot.Tooltip",
                            "e2f00af2-b5ab-4162-9aa5-6ab9c7d84b21",
                            "Export the current Report",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.SaveAll,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonSaveAllSnapshots.Tooltip",
                            "20987f44-b17a-4b4e-84f1-04b5a8438cd3",
                            "Export all Reports",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.Delete,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonDeleteSnapshot.Tooltip",
                            "8cd3c790-4dcf-423c-bf27-994b44bb2250",
                            "Delete the current Report",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.DeleteAll,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonDeleteAllSnapshots.Tooltip",
                            "c2376c2b-56ed-474c-8403-f9fac7417f85",
                            "Delete all Reports",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.Print,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonPrint.Tooltip",
                            "3a0ef1e3-188d-4b56-bcce-939c09b80ec9",
                            "Print Report",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ExportToExcel,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonExportToExcel.Tooltip",
                            "9d4f8ca0-52c7-4b66-acf6-ae8185e7d5c1",
                            "Export to Excel",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.SettingsMenu,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonSettings.Tooltip",
                            "baf518ac-7edf-4531-9e26-c5ba485643ef",
                            "Report Settings",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.PaperKindMenu,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.MenuItemPaperSize.Title",
                            "354a3cf8-8d2f-4ab2-8a1d-4ab46098654f",
                            "Paper Size",
                            "Title text for the menu item"),
                        null,
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ReportTemplateMenu,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.MenuItemReportStyle.Title",
                            "48d5385d-223d-4088-a4ee-1b5d9cfd5cf9",
                            "Report Style",
                            "Title text for the menu item"),
                        null,
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ZoomText,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolLabelZoom.Text",
                            "3d24c8dd-5953-4fc3-80f5-189dc7392f38",
                            "Zoom: {0:0%}",
                            "Formatstring used in toolbar to show the current zoom"),
                        null,
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ZoomIn,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonZoomIn.Tooltip",
                            "ffdb8ad8-18cb-4c52-aef1-5adc2d182ab2",
                            "Zoom In",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ZoomOut,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonZoomOut.Tooltip",
                            "e9b67a9d-5f86-457d-a82b-fc34b9c1671a",
                            "Zoom Out",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ZoomFitHorz,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonFitWidth.Tooltip",
                            "2d9cd7d3-316f-4639-b1ea-61343336e2f4",
                            "Fit Width",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.ZoomFitVert,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonFitHeight.Tooltip",
                            "db3b38eb-0f50-45f2-9b34-652d84cb20dd",
                            "Fit Page",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.Zoom100Percent,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonZoomOriginal.Tooltip",
                            "d843ed8d-6bef-40e5-89e4-df7fa2e32690",
                            "Zoom to original size (100%)",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.NavigateText,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolLabelPage.Text",
                            "8a1fba78-6362-4fce-a9de-de9a758a6c6f",
                            "Page: {0}/{1}",
                            "Formatstring used in toolbar to show the current page"),
                        null,
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.NavigateFirstPage,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonFirstPage.Tooltip",
                            "da76e04f-d9e5-48dd-8769-ea69449f25af",
                            "First Page",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.NavigatePreviousPage,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonPreviousPage.Tooltip",
                            "c3f326ef-6b99-4d12-8ae5-b299eef70fac",
                            "Previous Page",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.NavigateNextPage,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonNextPage.Tooltip",
                            "8b527579-c206-43ef-b336-50b53e0f53af",
                            "Next Page",
                            "Tooltip text for the button"),
                        true,
                        true));

                properties.Add(
                    new ToolbuttonProperties(
                        ToolType.NavigateLastPage,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.ToolbuttonLastPage.Tooltip",
                            "2c156013-86b2-421b-8985-bade6f09acbc",
                            "Last Page",
                            "Tooltip text for the button"),
                        true,
                        true));

                // Buttons are created before any state update, so UpdateToolbar and
                // UpdateNavigationButtons have buttons to act on.
                _toolbar.Initialize(properties);
                UpdateToolbar();
                UpdateNavigationButtons();

                // Only A4 and Letter are offered. SetPaperKind maps Letter to printer Letter and
                // every other kind to printer A4.
                _paperKinds.Add(
                    new ReportPaperKind(PaperKind.A4,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.MenuItemPaperSizeA4.Title",
                            "61272453-29a0-4ec3-a8d4-688658d0cd96",
                            "A4",
                            "Title text for the menu item")));

                _paperKinds.Add(
                    new ReportPaperKind(PaperKind.Letter,
                        resourceManager.GetString(
                            "SnapshotExplorerControl.Strings",
                            "Toolbar.MenuItemPaperSizeLetter.Title",
                            "dd3ed39c-737d-4a55-ad59-baf1f7debb62",
                            "Letter",
                            "Title text for the menu item")));

                // A4 is the fallback. It stays when no setting is stored, or when the stored text
                // cannot be parsed as a PaperKind, because the parse exception is swallowed. For
                // example a stored "Letter" gives PaperKind.Letter.
                var paperKind = PaperKind.A4;

                var paperKindString = InformationManager.DtmFamilySettings.GetString(PersistencePaperKindKey, null);
                if (!string.IsNullOrEmpty(paperKindString))
                {
                    try
                    {
                        paperKind = (PaperKind)Enum.Parse(typeof(PaperKind), paperKindString);
                    }
                    catch
                    {
                    }
                }

                // The menu is first filled with both entries and no selection. The forced
                // SetPaperKind then renders with the chosen kind, stores it and marks the matching
                // entry, even when the viewer already uses that kind.
                _toolbar.UpdatePaperKindMenu(_paperKinds, null);
                SetPaperKind(paperKind, true);
            }

            return;
        }

        #endregion

        #region ToolBar Eventhandling

        /// <summary>
        /// Toolbar events forward straight to the public methods, so toolbar clicks and direct
        /// calls share one code path.
        /// </summary>
        private void Toolbar_Open(object sender, EventArgs e)
        {
            ImportSnapshot();
        }

        private void Toolbar_Save(object sender, EventArgs e)
        {
            SaveSnapshot();
        }

        private void Toolbar_SaveAll(object sender, EventArgs e)
        {
            SaveAllSnapshots();
        }

        private void Toolbar_Delete(object sender, EventArgs e)
        {
            DeleteSnapshot();
        }

        private void Toolbar_DeleteAll(object sender, EventArgs e)
        {
            DeleteAllSnapshots();
        }

        private void Toolbar_Print(object sender, EventArgs e)
        {
            Print();
        }

        private void Toolbar_ExportToExcel(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        /// <summary>
        /// Only the five zoom tool types are handled; any other ZoomType is ignored.
        /// </summary>
        private void Toolbar_Zoom(object sender, ZoomEventArgs e)
        {
            switch (e.ZoomType)
            {
                case ToolType.ZoomIn:
                    ReportZoomIn();
                    break;
                case ToolType.ZoomOut:
                    ReportZoomOut();
                    break;
                case ToolType.ZoomFitVert:
                    ReportFitPageToScreenHeight();
                    break;
                case ToolType.ZoomFitHorz:
                    ReportFitPageToScreenWidth();
                    break;
                case ToolType.Zoom100Percent:
                    ReportView100Percent();
                    break;
            }
        }

        private void Toolbar_Navigate(object sender, NavigateEventArgs e)
        {
            // Only the four page-move tool types are handled; any other NavigateType is ignored.
            switch (e.NavigateType)
            {
                case ToolType.NavigateFirstPage:
                    ReportFirstPage();
                    break;
                case ToolType.NavigatePreviousPage:
                    ReportPreviousPage();
                    break;
                case ToolType.NavigateNextPage:
                    ReportNextPage();
                    break;
                case ToolType.NavigateLastPage:
                    ReportLastPage();
                    break;
            }
        }

        private void Toolbar_ReportTemplateChanged(object sender, OptionListChangedEventArgs e)
        {
            // The selected object is taken as a template name. A non-string gives null, which is
            // passed on unchanged and would also be stored as the setting if rendering succeeds.
            SetReportTemplate(e.SelectedObject as string);
        }

        private void Toolbar_PaperKindChanged(object sender, OptionListChangedEventArgs e)
        {
            // The selected object is expected to be one of the ReportPaperKind entries given to
            // UpdatePaperKindMenu. Its kind is applied without force, so choosing the current kind
            // does nothing.
            SetPaperKind((e.SelectedObject as ReportPaperKind).PaperKind);
        }

        #endregion

        #region Local Eventhandling

        /// <summary>
        /// Passes the viewer's new zoom factor to the toolbar, so the zoom label follows changes
        /// made by any zoom method.
        /// </summary>
        private void snapshotReportViewer_ZoomChanged(object sender, EventArgs e)
        {
            if (_toolbar != null)
            {
                _toolbar.UpdateZoomButtons(snapshotReportViewer.Zoom);
            }
        }

        /// <summary>
        /// Runs on every page change, whether it came from the toolbar or from the viewer itself,
        /// and refreshes the page label and arrows.
        /// </summary>
        private void snapshotReportViewer_PageChanged(object sender, EventArgs e)
        {
            UpdateNavigationButtons();
        }

        #endregion

        #region Theoretically Public Interface

        /// <summary>
        /// Searches the grid rows in order and compares each Tag as a Guid, so every row must carry
        /// a Guid Tag, which both AddRow overloads set. The first match becomes the only selected
        /// row and the grid takes focus. It returns false and leaves the selection untouched when
        /// no row matches.
        /// </summary>
        public bool SelectReport(Guid guid)
        {
            foreach (Xceed.Grid.DataRow dataRow in gridSegmentSnapshots.DataRows)
            {
                if ((Guid)dataRow.Tag == guid)
                {
                    gridSegmentSnapshots.SelectedRows.Clear();
                    gridSegmentSnapshots.SelectedRows.Add(dataRow);
                    gridSegmentSnapshots.Focus();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the report one page forward.
        /// </summary>
        public void ReportNextPage()
        {
            // Page moves go through the viewer, whose PageChanged event then refreshes the
            // navigation buttons.
            snapshotReportViewer.NextPage();
            return;
        }

        /// <summary>
        /// Sets the report one page back.
        /// </summary>
        public void ReportPreviousPage()
        {
            snapshotReportViewer.PreviousPage();
            return;
        }

        /// <summary>
        /// Sets the report view to the last page.
        /// </summary>
        public void ReportLastPage()
        {
            snapshotReportViewer.LastPage();
            return;
        }

        /// <summary>
        /// Sets the report view to the first page.
        /// </summary>
        public void ReportFirstPage()
        {
            snapshotReportViewer.FirstPage();
            return;
        }

        /// <summary>
        /// Sets the zoom factor one step up.
        /// </summary>
        public void ReportZoomIn()
        {
            // Zoom steps are decided by the viewer. The toolbar label follows through ZoomChanged.
            snapshotReportViewer.ZoomIn();
            return;
        }

        /// <summary>
        /// Sets the zoom factor one step down.
        /// </summary>
        public void ReportZoomOut()
        {
            snapshotReportViewer.ZoomOut();
            return;
        }

        /// <summary>
        /// Sets the report view to 100% zoom.
        /// </summary>
        public void ReportView100Percent()
        {
            snapshotReportViewer.View100Percent();
            return;
        }

        /// <summary>
        /// Sets the report view to the whole page to fit in screen height.
        /// </summary>
        public void ReportFitPageToScreenHeight()
        {
            snapshotReportViewer.FitPageToScreenHeight();
            return;
        }

        /// <summary>
        /// Sets the report view to the whole page to fit in screen width.
        /// </summary>
        public void ReportFitPageToScreenWidth()
        {
            snapshotReportViewer.FitPageToScreenWidth();
            return;
        }

        /// <summary>
        /// Shows standard windows open file dialog.
        /// </summary>
        public void ImportSnapshot()
        {
            // The dialog is shown through InteractionManager, and its result arrives later in
            // OpenFileDialog_Closed. Nothing after this call can rely on a file having been
            // chosen.
            InteractionManager.ShowCommonDialog(openFileDialog, OpenFileDialog_Closed);
            return;
        }

        /// <summary>
        /// Shows standard windows save file dialog and saves the selected report.
        /// </summary>
        public void SaveSnapshot()
        {
            // A previous file name is kept without its extension. The next dialog then starts from
            // the last base name, while the extension comes from the filter picked this time.
            if (saveFileDialog.FileName != string.Empty)
            {
                saveFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
            }

            // RO mode offers PDF only. Otherwise the four-entry filter is used, whose order
            // ExportFileDialog_Closed depends on.
            if (_isRo)
            {
                saveFileDialog.Filter = _roExportFilter;
            }
            else
            {
                saveFileDialog.Filter = _exportFilter;
            }

            // The actual export runs in ExportFileDialog_Closed once the user confirms.
            InteractionManager.ShowCommonDialog(saveFileDialog, ExportFileDialog_Closed);
        }

        /// <summary>
        /// Shows standard windows save file dialog and saves all reports.
        /// </summary>
        public void SaveAllSnapshots()
        {
            if (saveFileDialog.FileName != string.Empty)
            {
                saveFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
            }

            // The dialog is shared with SaveSnapshot, so the filter has to be replaced on every
            // call.
            saveFileDialog.Filter = _exportAllFilter;

            InteractionManager.ShowCommonDialog(saveFileDialog, ExportAllFileDialog_Closed);
            return;
        }

       /// <summary>
       /// Shows message box and asks for deletion of the selected report.
       /// </summary>
        public void DeleteSnapshot()
        {
            // The grid is marked Updating before the question is asked, because the delete runs
            // asynchronously after the answer. Ready comes back from the finished callback or the
            // next UpdateGrid. A No answer starts nothing, so the state stays Updating until then.
            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Updating;

            // RO reports and snapshot reports use separate texts, commands and closed handlers. In
            // both cases the default button is No.
            if (_isRo)
            {
                InteractionManager.ShowFdtMessageBox(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteROReport.Title",
                        "60f75cac-8cfc-434b-a936-d00cc9a8cc7a",
                        "Remove HD2-DM-A.RO Report",
                        "MessageBox title"),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteROReport.Text",
                        "09da5b10-46dc-46ae-abbf-6321aef44dba",
                        "Are you sure you want to remove the selected HD2-DM-A.RO Report?\r\nThis action can not be undone.",
                        "MessageBox text"),
                    MessageBoxIcon.Question,
                    MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button2,
                    DeleteROReport_ClosedEventHandler);
            }
            else
            {
                InteractionManager.ShowFdtMessageBox(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteSnapshotReport.Title",
                        "754ef9a1-22aa-4e96-9519-68ab4f8b20ab",
                        "Remove Snapshot Report",
                        "MessageBox title"),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteSnapshotReport.Text",
                        "347ab465-e24f-4cdc-a2e1-bcb7d17d7ea3",
                        "Are you sure you want to remove the selected Snapshot Report?\r\nThis action can not be undone.",
                        "MessageBox text"),
                    MessageBoxIcon.Question,
                    MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button2,
                    DeleteSnapshotReport_ClosedEventHandler);
            }

            return;
        }

        /// <summary>
        /// Shows message box and asks for deletion of all reports.
        /// </summary>
        public void DeleteAllSnapshots()
        {
            // Follows the same pattern as DeleteSnapshot, but the confirmed handlers delete
            // everything: RO reports without arguments, and snapshot reports for the segment
            // numbers from the last UpdateGrid.
            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Updating;

            if (_isRo)
            {
                InteractionManager.ShowFdtMessageBox(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteAllROReports.Title",
                        "a0d71e59-af08-4ce9-9d64-438d977e8f1b",
                        "Remove HD2-DM-A.RO Reports",
                        "MessageBox title"),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteAllROReports.Text",
                        "ff9798b9-f3dd-4e63-9afa-aa23dcd67544",
                        "Are you sure you want to remove all HD2-DM-A.RO Reports?\r\nThis action can not be undone.",
                        "MessageBox text"),
                    MessageBoxIcon.Question,
                    MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button2,
                    DeleteAllROReports_ClosedEventHandler);
            }
            else
            {
                InteractionManager.ShowFdtMessageBox(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteAllSnapshotReports.Title",
                        "080559a8-450e-47bc-b456-de0bcde288dd",
                        "Remove Snapshot Reports",
                        "MessageBox title"),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "MessageBox.DeleteAllSnapshotReports.Text",
                        "38c5d4ca-7d0b-445a-84ff-fdca51ca4f73",
                        "Are you sure you want to remove all Snapshot Reports?\r\nThis action can not be undone.",
                        "MessageBox text"),
                    MessageBoxIcon.Question,
                    MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button2,
                    DeleteAllSnapshotReports_ClosedEventHandler);
            }

            return;
        }

        /// <summary>
        /// Shows standard windows print dialog and prints the selected report.
        /// </summary>
        public void Print()
        {
            // Builds a print document from the viewer and reuses the last chosen printer. It
            // selects the paper size whose Kind matches _printPaperKind and sets the page range to
            // the whole report. Printing itself happens in PrintDialog_Closed.
            var printDocument = snapshotReportViewer.GetPrintDocument();

            // A printer name is reused only when the dialog holds non-empty settings from an
            // earlier use.
            if (printDialog.PrinterSettings != null && !string.IsNullOrEmpty(printDialog.PrinterSettings.PrinterName))
            {
                //Only assign printer name, copy options like collate or min-max page are stored in the ReportViewer-Object
                printDocument.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
            }

            //Apply paper size to the documents default settings.
            foreach (PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
            {
                // The first matching size wins. If the printer lists no size of this kind, the
                // document keeps its default paper size.
                if (paperSize.Kind == _printPaperKind)
                {
                    printDocument.DefaultPageSettings.PaperSize = paperSize;
                    break;
                }
            }

            //Apply valid page settings
            printDocument.PrinterSettings.MinimumPage = 1;
            // Example: a three-page report gives FromPage 1, ToPage 3 and MaximumPage 3, so the
            // dialog starts with all pages in range.
            printDocument.PrinterSettings.FromPage = 1;
            printDocument.PrinterSettings.ToPage = snapshotReportViewer.PageCount;
            printDocument.PrinterSettings.MaximumPage = snapshotReportViewer.PageCount;

            //This must be assigned at last, because assigning the documents settings will override the dialogs settings
            printDialog.Document = printDocument;
            // The result is handled in PrintDialog_Closed, which prints the document assigned
            // above.
            InteractionManager.ShowCommonDialog(printDialog, PrintDialog_Closed);

            return;
        }

        /// <summary>
        /// Exports the selected report to Excel.
        /// </summary>
        public void ExportToExcel()
        {
            // The grid selection is the single command argument, and GetSelectedReportGuid gives
            // Guid.Empty when nothing is selected. The result comes back in
            // ExportSingleReportToExcel_CommandExecutionFinished.
            var guid = GetSelectedReportGuid();

            CommandIsActive = commandExecuter.ExecuteControlCommand(
                CommandExecuterID_ExportToExcel, ExportSingleReportToExcel_CommandExecutionFinished,
                guid.ToString());
            return;
        }

        /// <summary>
        /// Sets the paper size.
        /// </summary>
        /// <param name="newPaperKind">New paper size</param>
        public void SetPaperKind(PaperKind newPaperKind, bool forced = false)
        {
            // Work happens only when the kind differs from the viewer's or forced is set. A
            // rendering error is logged and shown but does not stop the rest: the printer paper
            // kind is still mapped, the setting still stored and the menu still updated.
            if (snapshotReportViewer.Paper != newPaperKind || forced)
            {
                try
                {
                    snapshotReportViewer.Paper = newPaperKind;
                    snapshotReportViewer.RenderReport(null);
                }
                catch (Exception exception)
                {
                    Log.Error(this, "Error setting paper kind", exception);
                    InteractionManager.ShowFdtErrorMessage(
                        new LocalizedString(
                            "SnapshotExplorerControl.Strings",
                            "ErrorMessage.SelectPaperSize.Title",
                            "c2fe7f8c-e54a-4803-9102-fc7fc216e716",
                            "Select paper size",
                            "Title for the messagebox that is shown, when an error occurred while attempting to change the report paper size."),
                        new LocalizedString(
                            "SnapshotExplorerControl.Strings",
                            "ErrorMessage.SelectPaperSize.Text",
                            "00000000-0003-0000-0025-000000000019",
                            "An error occurred while attempting to change the report paper size!",
                            "Text for the messagebox that is shown, when an error occurred while attempting to change the report paper size."));
                }

                // Example: PaperKind.Letter maps to printer Letter. A4, or any other kind passed
                // in, maps to printer A4.
                if (newPaperKind == PaperKind.Letter)
                {
                    PrintPaperKind = System.Drawing.Printing.PaperKind.Letter;
                }
                else
                {
                    PrintPaperKind = System.Drawing.Printing.PaperKind.A4;
                }

                InformationManager.DtmFamilySettings.SetString(PersistencePaperKindKey, newPaperKind.ToString());

                if (_toolbar != null)
                {
                    // With the A4 and Letter entries from OnInitialize, at most one entry matches.
                    // If none does, the menu selection is left as it was.
                    foreach (ReportPaperKind reportPaperKind in _paperKinds)
                    {
                        if (reportPaperKind.PaperKind == newPaperKind)
                        {
                            _toolbar.UpdatePaperKindMenu(reportPaperKind);
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Sets a (valid) template for report rendering.
        /// </summary>
        /// <param name="template">Name of the template.</param>
        public void SetReportTemplate(string template)
        {
            try
            {
                // The setting is stored only when rendering succeeds, but the toolbar menu is set
                // to the requested name either way.
                snapshotReportViewer.RenderReport(template);
                InformationManager.DtmFamilySettings.SetString(PersistenceReportStyleKey, template);
            }
            catch (Exception exception)
            {
                Log.Error(this, "Error changing report template", exception);
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.SelectReportTemplate.Title",
                        "1c3a5199-84c0-4ef9-bfb4-743a598fe26d",
                        "Select report template",
                        "Title for the messagebox that is shown, when an error occurred while attempting to change the report template."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.SelectReportTemplate.Text",
                        "00000000-0003-0000-0025-000000000020",
                        "An error occurred while attempting to change the report template!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to change the report template."));
            }

            if (_toolbar != null)
            {
                _toolbar.UpdateReportTemplateMenu(template);
            }
        }

        /// <summary>
        /// Gets the Guid that of the selected report
        /// </summary>
        /// <returns>The guid that of the selected report.</returns>
        public Guid GetSelectedReportGuid()
        {
            // Only the first selected row counts, and the grid's single selection mode allows at
            // most one.
            return (gridSegmentSnapshots.SelectedRows.Count > 0) ? (Guid)gridSegmentSnapshots.SelectedRows[0].Tag : Guid.Empty;
        }

        /// <summary>
        /// Updates the snapshot report list.
        /// </summary>
        /// <param name="segmentSnapshotList">List of snapshot reports</param>
        /// <param name="selectedSegmentNr">The selected segment numbers used when deleting or exporting all reports</param>
        public void UpdateGrid(SnapshotListItem[] segmentSnapshotList, int[] selectedSegmentNr)
        {
            // The selection handler is detached while the rows are rebuilt, so clearing and
            // refilling the grid starts no Select command and no RO rendering.
            gridSegmentSnapshots.SelectedRowsChanged -= GridSegmentSnapshots_SelectedRowsChanged;

            // Stored for later DeleteAll and ExportAll commands.
            _selectedSegmentNr = selectedSegmentNr;

            // The selected Guid is read before the rows are cleared, because clearing loses the
            // selection.
            var selectedReportGuid = GetSelectedReportGuid();

            // BeginInit and EndInit bracket the refill so the grid applies all row changes as one
            // batch.
            gridSegmentSnapshots.BeginInit();
            gridSegmentSnapshots.DataRows.Clear();

            // In RO mode segmentSnapshotList is ignored and the rows come from _roReports. A null
            // source in either mode leaves the grid empty.
            if (_isRo)
            {
                if (_roReports != null)
                {
                    for (int i = 0; i < _roReports.Length; i++)
                    {
                        AddRow(_roReports[i]);
                    }
                }
            }
            else if (segmentSnapshotList != null)
            {
                for (int i = 0; i < segmentSnapshotList.Length; i++)
                {
                    AddRow(segmentSnapshotList[i]);
                }
            }

            gridSegmentSnapshots.EndInit();
            // Selection and current row are reset so that only SelectReport decides which row ends
            // up selected.
            gridSegmentSnapshots.SelectedRows.Clear();
            gridSegmentSnapshots.CurrentRow = null;

            // If the previously selected report is gone, or nothing was selected, the viewer is
            // emptied. Otherwise the same row is selected again and the viewer keeps showing it.
            if (!SelectReport(selectedReportGuid))
            {
                snapshotReportViewer.RemoveDisplayedReport();
            }

            // The handler is reattached only after reselection, so restoring the old row does not
            // reload its report.
            gridSegmentSnapshots.SelectedRowsChanged += GridSegmentSnapshots_SelectedRowsChanged;

            // Button states depend on the row count and on the viewer, so they are recomputed
            // after the rebuild. The grid state returns to Ready last.
            UpdateToolbar();
            UpdateNavigationButtons();

            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Ready;
        }

        /// <summary>
        /// Gets the next report guid after the selected report in the report grid. If is the last one it returns the previous report.
        /// </summary>
        /// <returns>Guid of the report.</returns>
        public Guid GetNextReport()
        {
            // Finds the selected row among the sorted rows and prefers the one after it, falling
            // back to the one before. Example with rows A, B, C: B gives C, and C gives B. A
            // single-row grid gives Guid.Empty, as does an empty selection.
            if (gridSegmentSnapshots.SelectedRows.Count > 0 && gridSegmentSnapshots.SelectedRows[0] is Xceed.Grid.DataRow)
            {
                var rows = gridSegmentSnapshots.GetSortedDataRows(false);
                int index = rows.IndexOf(((Xceed.Grid.DataRow)gridSegmentSnapshots.SelectedRows[0]));

                if (index < (rows.Count - 1))
                {
                    return (Guid)rows[index + 1].Tag;
                }
                else if (index > 0)
                {
                    return (Guid)rows[index - 1].Tag;
                }
            }

            return Guid.Empty;
        }

        #endregion

        #region Eventhandling For Print, Save & Import

        /// <summary>
        /// Eventhandling for print dialog. Prints selected report.
        /// </summary>
        private void PrintDialog_Closed(object sender, CommonDialogClosedEventArgs e)
        {
            // Prints only on OK. After printing, the document's paper size becomes the kind Print
            // looks for next time. A print error is logged and shown, and the stored paper kind
            // then stays unchanged.
            if (e.DialogResult == DialogResult.OK)
            {
                try
                {
                    ((PrintDialog)e.Dialog).Document.Print();

                    //remember the paper size used for printing
                    _printPaperKind = ((PrintDialog)e.Dialog).Document.DefaultPageSettings.PaperSize.Kind;
                }
                catch (Exception exception)
                {
                    Log.Error(this, "Error printing report", exception);
                    InteractionManager.ShowFdtErrorMessage(
                        new LocalizedString(
                            "SnapshotExplorerControl.Strings",
                            "ErrorMessage.PrintReportNonModal.Title",
                            "a52a30e4-a909-4154-8441-2bf5d14dd132",
                            "Print report",
                            "Title for the messagebox that is shown, when an error occurred while attempting to print the selected report directly."),
                        new LocalizedString(
                            "SnapshotExplorerControl.Strings",
                            "ErrorMessage.PrintReportNonModal.Text",
                            "00000000-0003-0000-0025-000000000008",
                            "An error occurred while attempting to print the selected report!",
                            "Text for the messagebox that is shown, when an error occurred while attempting to print the selected report directly."));
                }
            }

            return;
        }

        /// <summary>
        /// Eventhandling for file open dialog. Imports selected file.
        /// </summary>
        private void OpenFileDialog_Closed(object sender, CommonDialogClosedEventArgs e)
        {
            // Starts the import command with the chosen path and marks the grid Updating.
            // AddReportFile_CommandExecutionFinished clears both the busy flag and the grid state.
            if (e.DialogResult == DialogResult.OK)
            {
                _segmentSnapshotsGridState = SegmentSnapshotsGridState.Updating;

                CommandIsActive = commandExecuter.ExecuteControlCommand(
                    CommandExecuterID_OpenSnapshot,
                    AddReportFile_CommandExecutionFinished,
                    ((OpenFileDialog)e.Dialog).FileName);
            }

            return;
        }

        private void AddReportFile_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            // Clears the busy flag and the grid state whatever the result was.
            CommandIsActive = false;
            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Ready;
            return;
        }

        private void DeleteSnapshotReport_ClosedEventHandler(object sender, DialogClosedEventArgs e)
        {
            // On Yes the selected report's Guid goes to the delete command. The viewer is cleared
            // only when the busy flag is set afterwards, which ties clearing to
            // ExecuteControlCommand's result. On No, CommandIsActive keeps its earlier value.
            if (e.DialogResult == DialogResult.Yes)
            {
                var guid = GetSelectedReportGuid();

                CommandIsActive = commandExecuter.ExecuteControlCommand(
                    CommandExecuterID_DeleteSnapshot,
                    DeleteSingleReport_CommandExecutionFinished,
                    guid.ToString());
            }

            if (CommandIsActive)
            {
                snapshotReportViewer.RemoveDisplayedReport(true);
            }

            return;
        }

        /// <summary>
        /// RO counterpart of the handler above. It uses the RO delete command but the same finished
        /// callback.
        /// </summary>
        private void DeleteROReport_ClosedEventHandler(object sender, DialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.Yes)
            {
                var guid = GetSelectedReportGuid();

                CommandIsActive = commandExecuter.ExecuteControlCommand(
                    CommandExecuterID_DeleteROSnapshot,
                    DeleteSingleReport_CommandExecutionFinished,
                    guid.ToString());
            }

            if (CommandIsActive)
            {
                snapshotReportViewer.RemoveDisplayedReport(true);
            }

            return;
        }

        /// <summary>
        /// Shared by both single deletes. It clears the busy flag, returns the grid to Ready and
        /// shows an error only for ECommandState.Error; other states pass silently.
        /// </summary>
        private void DeleteSingleReport_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            CommandIsActive = false;
            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Ready;

            if (executionResult == ECommandState.Error)
            {
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.DeleteSingleReport.Title",
                        "ea50fb95-9950-44fb-bf98-d1c4b7739349",
                        "Delete report",
                        "Title for the messagebox that is shown, when an error occurred while attempting to delete a single report."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.DeleteSingleReport.Text",
                        "00000000-0003-0000-0025-000000000009",
                        "An error occurred while attempting to delete the selected report!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to delete a single report."));
            }

            return;
        }

        private void DeleteAllSnapshotReports_ClosedEventHandler(object sender, DialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.Yes)
            {
                // Segment numbers become one comma-separated argument formatted with the invariant
                // culture, so [3, 12] gives "3,12". _selectedSegmentNr must have been set by
                // UpdateGrid before this runs.
                var reportNumbers = new string[_selectedSegmentNr.Length];
                for (int i = 0; i < _selectedSegmentNr.Length; ++i)
                {
                    reportNumbers[i] = _selectedSegmentNr[i].ToString(
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                CommandIsActive = commandExecuter.ExecuteControlCommand(
                    CommandExecuterID_DeleteAllSnapshots,
                    DeleteAllReports_CommandExecutionFinished,
                    string.Join(",", reportNumbers));
            }

            return;
        }

        private void DeleteAllROReports_ClosedEventHandler(object sender, DialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.Yes)
            {
                // RO delete-all sends no arguments and shares its finished callback with the
                // snapshot delete-all.
                CommandIsActive = commandExecuter.ExecuteControlCommand(
                    CommandExecuterID_DeleteAllROSnapshots,
                    DeleteAllReports_CommandExecutionFinished);
            }

            return;
        }

        /// <summary>
        /// Shared by both delete-all paths. It clears the busy flag, sets Ready and reports only
        /// Error results.
        /// </summary>
        private void DeleteAllReports_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            CommandIsActive = false;
            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Ready;

            if (executionResult == ECommandState.Error)
            {
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.DeleteAllReports.Title",
                        "8de662d9-ef8d-44e8-ab0f-4af9ac03a18c",
                        "Delete all reports",
                        "Title for the messagebox that is shown, when an error occurred while attempting to delete all reports."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.DeleteAllReports.Text",
                        "00000000-0003-0000-0025-000000000010",
                        "An error occurred while attempting to delete all reports!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to delete all reports."));
            }

            return;
        }

        /// <summary>
        /// Eventhandling for file save dialog. Exports selected file.
        /// </summary>
        private void ExportFileDialog_Closed(object sender, CommonDialogClosedEventArgs e)
        {
            // FilterIndex is 1-based and follows _exportFilter's order. PDF and RTF are written
            // directly by the viewer from the report on screen, while text and .dms go through the
            // SaveSnapshot command. Any other index does nothing.
            if (e.DialogResult == DialogResult.OK)
            {
                var guid = GetSelectedReportGuid();
                var filePath = ((SaveFileDialog)e.Dialog).FileName;

                switch (saveFileDialog.FilterIndex)
                {
                    case 1:
                        try
                        {
                            // Viewer export errors are caught and shown here. The busy flag is not
                            // involved, because no command runs.
                            snapshotReportViewer.ExportReportToPdf(filePath);
                        }
                        catch (Exception exception)
                        {
                            Log.Error(this, "Error exporting PDF", exception);
                            InteractionManager.ShowFdtErrorMessage(
                                new LocalizedString(
                                    "SnapshotExplorerControl.Strings",
                                    "ErrorMessage.ExportReportPdf.Title",
                                    "932a38b5-752c-4b89-a10e-3e677eba67ce",
                                    "Export report",
                                    "Title for the messagebox that is shown, when an error occurred while attempting to export a report to a PDF-file."),
                                new LocalizedString(
                                    "SnapshotExplorerControl.Strings",
                                    "ErrorMessage.ExportReportPdf.Text",
                                    "00000000-0003-0000-0025-000000000011",
                                    "An error occurred while attempting to export the selected report!",
                                    "Text for the messagebox that is shown, when an error occurred while attempting to export a report to a PDF-file."));
                        }

                        break;
                    case 2:
                        try
                        {
                            snapshotReportViewer.ExportReportToRtf(filePath);
                        }
                        catch (Exception exception)
                        {
                            Log.Error(this, "Error exportinh RTF", exception);
                            InteractionManager.ShowFdtErrorMessage(
                                new LocalizedString(
                                    "SnapshotExplorerControl.Strings",
                                    "ErrorMessage.ExportReportRtf.Title",
                                    "eacf94d9-e68b-491d-aa4d-e5666580cf5c",
                                    "Export report",
                                    "Title for the messagebox that is shown, when an error occurred while attempting to export a report to a RTF-file."),
                                new LocalizedString(
                                    "SnapshotExplorerControl.Strings",
                                    "ErrorMessage.ExportReportRtf.Text",
                                    "00000000-0003-0000-0025-000000000012",
                                    "An error occurred while attempting to export the selected report!",
                                    "Text for the messagebox that is shown, when an error occurred while attempting to export a report to a RTF-file."));
                        }

                        break;
                    case 3:
                        // Arguments are the Guid, the SnapshotExportTypeEnum name and the file
                        // path. Enum ToString gives the name, here "Csv", and case 4 sends
                        // "Native".
                        CommandIsActive = commandExecuter.ExecuteControlCommand(
                            CommandExecuterID_SaveSnapshot,
                            ExportSingleReport_CommandExecutionFinished,
                            guid.ToString(),
                            SnapshotExportTypeEnum.Csv.ToString(),
                            filePath);
                        break;
                    case 4:
                        CommandIsActive = commandExecuter.ExecuteControlCommand(
                            CommandExecuterID_SaveSnapshot,
                            ExportSingleReport_CommandExecutionFinished,
                            guid.ToString(),
                            SnapshotExportTypeEnum.Native.ToString(),
                            filePath);
                        break;
                }
            }
        }

        /// <summary>
        /// Eventhandling for file save dialog. Exports all files.
        /// </summary>
        private void ExportAllFileDialog_Closed(object sender, CommonDialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.OK)
            {
                // Example: segments [3, 12] and a chosen file name F give the single argument
                // "3,12;F". The numbers are joined by commas, then comes a semicolon, then the
                // path.
                var reportNumbers = new string[_selectedSegmentNr.Length];
                for (int i = 0; i < _selectedSegmentNr.Length; ++i)
                {
                    reportNumbers[i] = _selectedSegmentNr[i].ToString(
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                CommandIsActive = commandExecuter.ExecuteControlCommand(
                    CommandExecuterID_SaveAllSnapshots,
                    ExportAllReports_CommandExecutionFinished,
                    string.Join(",", reportNumbers) + ";" + ((SaveFileDialog)e.Dialog).FileName);
            }

            return;
        }

        #endregion

        #region Eventhandling For Command Execution

        private void ExportSingleReport_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            // Shared by the CSV and native single exports. Only the busy flag is cleared, because
            // exports never set the grid to Updating.
            CommandIsActive = false;

            if (executionResult == ECommandState.Error)
            {
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.ExportSingleReport.Title",
                        "c8cb0b24-84ce-486c-9a3b-61076752901d",
                        "Export report",
                        "Title for the messagebox that is shown, when an error occurred while attempting to export a single report."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.ExportSingleReport.Text",
                        "00000000-0003-0000-0025-000000000013",
                        "An error occurred while attempting to export the selected report!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to export a single report."));
            }

            return;
        }

        private void ExportAllReports_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            // Clears the busy flag set by the export-all command and reports Error results only.
            CommandIsActive = false;

            if (executionResult == ECommandState.Error)
            {
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.ExportAllReports.Title",
                        "d41ce878-f987-4f0b-a5cd-378690d57ceb",
                        "Export all reports",
                        "Title for the messagebox that is shown, when an error occurred while attempting to export all reports."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.ExportAllReports.Text",
                        "00000000-0003-0000-0025-000000000014",
                        "An error occurred while attempting to export all reports!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to export all reports."));
            }

            return;
        }

        #endregion

        #region Eventhandling For Excel Export

        private void ExportSnapshotReportToExcel_StateChanged(object commandControl, bool visible, bool enabled)
        {
            // Any visibility or enabled change of the Excel command re-evaluates the toolbar,
            // because canExportToExcel reads that command's IsEnabled.
            UpdateToolbar();
        }

        private void ExportSingleReportToExcel_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            // Clears the busy flag set by ExportToExcel and reports Error results only.
            CommandIsActive = false;

            if (executionResult == ECommandState.Error)
            {
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.ExportSingleReportToExcel.Title",
                        "bf7350c4-8415-4e0b-8291-599d7e3ca922",
                        "Export report to Excel",
                        "Title for the messagebox that is shown, when an error occurred while attempting to export a single report to Excel."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.ExportSingleReportToExcel.Text",
                        "00000000-0003-0000-0025-000000000015",
                        "An error occurred while attempting to export the selected report to Excel!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to export a single report to Excel."));
            }

            return;
        }

        #endregion

        #region Eventhandling For Command And Report Observing

        private void SelectCommandStateChanged(object sender, CommandStateChangedEventArgs e)
        {
            // Attention:
            // First command is executed, then observer is enabled. If this is done the other way round,
            // observer update occurs before command has been changed to enabled.
            if (e.Enabled && !_selectedSnapshotReportsObserver.Enabled)
            {
                // The handler unsubscribes itself on the first enabled notification, so it
                // switches the observer on at most once.
                commandExecuter[CommandExecuterID_Select].CommandStateChanged -= SelectCommandStateChanged;
                _selectedSnapshotReportsObserver.Enabled = true;
            }

            return;
        }

        private void GridSegmentSnapshots_SelectedRowsChanged(object sender, EventArgs e)
        {
            // Loading starts only for exactly one selected row. An emptied selection leaves the
            // current report on screen.
            if (gridSegmentSnapshots.SelectedRows.Count == 1)
            {
                // The old report is removed first, so a failed load does not leave the previous
                // report showing.
                snapshotReportViewer.RemoveDisplayedReport(true);

                var guid = GetSelectedReportGuid();

                // RO reports are rendered here. The matching ROReport is wrapped in ROReportArgs,
                // its templates are offered and the persisted or default one is chosen, and the
                // viewer shows it with _resourcesPath. Any exception on this path is logged and
                // shown with the prepared message.
                if (_isRo)
                {
                    try
                    {
                        foreach (var report in _roReports)
                        {
                            if (new Guid(report.Id) == guid)
                            {
                                var args = new ROReportArgs(ResourceManager, report);
                                var template = SetReportTemplates(args);
                                snapshotReportViewer.ShowReport(args, template, _resourcesPath);
                                break;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.Error(this, "Error showing report", exception);
                        InteractionManager.ShowFdtErrorMessage(_errorShowReportTitle, _errorShowReportText);
                    }

                    // Toolbar and page buttons are refreshed here, because RO display does not go
                    // through a command callback.
                    UpdateToolbar();
                    UpdateNavigationButtons();
                }
                else
                {
                    // Snapshot reports are loaded through the Select command with the row's Guid.
                    // This handler does not render them itself.
                    CommandIsActive = commandExecuter.ExecuteControlCommand(
                        CommandExecuterID_Select,
                        SelectReport_CommandExecutionFinished,
                        guid.ToString());
                }
            }

            return;
        }

        private void SelectReport_CommandExecutionFinished(ECommandState executionResult, string[] executionResultMessages)
        {
            // Clears the busy flag, sets Ready and shows an error only for Error results.
            CommandIsActive = false;
            _segmentSnapshotsGridState = SegmentSnapshotsGridState.Ready;

            if (executionResult == ECommandState.Error)
            {
                InteractionManager.ShowFdtErrorMessage(
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.SelectReport.Title",
                        "26001557-63fa-4085-9ecc-9d4a8b6677f6",
                        "Load report",
                        "Title for the messagebox that is shown, when an error occurred while attempting to select a report."),
                    new LocalizedString(
                        "SnapshotExplorerControl.Strings",
                        "ErrorMessage.SelectReport.Text",
                        "00000000-0003-0000-0025-000000000016",
                        "An error occurred while attempting to load the report!",
                        "Text for the messagebox that is shown, when an error occurred while attempting to select a report."));
            }

            return;
        }

        private void InformationManager_SessionStateChanged(object sender, PrireLin.Frameworks.GUIBase.SessionStateChangedEventArgs e)
        {
            // Session changes can lock or unlock creating and saving, so both button groups are
            // recomputed.
            UpdateToolbar();
            UpdateNavigationButtons();
        }

        private void splitterHorizontal_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A manual drag ends the automatic quarter-height layout for the rest of the control's
            // life.
            splitterHorizontal.SplitterMoved -= splitterHorizontal_SplitterMoved;
            SizeChanged -= SnapshotExplorer_SizeChanged;
        }

        private void SnapshotExplorer_SizeChanged(object sender, EventArgs e)
        {
            // Example: a height of 672 gives a grid panel of 168 pixels. The splitter and the
            // viewer below take the rest.
            panelGridSegmentSnapshots.Height = Height / 4;
        }

        #endregion

        #region ToolBar Helper

        private bool SessionLocked
        {
            get
            {
                // Treated as locked while no InformationManager is available, so buttons that need
                // an unlocked session stay off until the control is wired.
                if (InformationManager == null)
                {
                    return true;
                }

                return (((int)InformationManager.SessionState & SessionStateBusyMask) != 0);
            }
        }

        private bool ExcelExportEnabled
        {
            get
            {
                // The command entry exists only after OnInitialize. Before that, Excel export
                // counts as disabled.
                if (commandExecuter[CommandExecuterID_ExportToExcel] == null)
                {
                    return false;
                }

                return commandExecuter[CommandExecuterID_ExportToExcel].IsEnabled;
            }
        }

        /// <summary>
        /// Adds additional report templates to the menu and selects the one, that was last selected.
        /// If the last templete was unknown, it selects the default on.
        /// </summary>
        /// <param name="args">Report's arguments.</param>
        /// <returns>The name of the last template, that was selected.</returns>
        private string SetReportTemplates(Briririx.DataTypes.Reports.ReportArgsBase args)
        {
            // Requires the resources path first. It rebuilds the name list from args and keeps the
            // persisted template only if it is one of these names. Otherwise the default
            // template's name is used. Example: a stored "X" with templates A and B, default A,
            // yields A.
            DbC.Require(this, _resourcesPath != string.Empty, "Invalid report template path");

            _reportTemplates.Clear();
            foreach (var template in args.ReportTemplates)
            {
                _reportTemplates.Add(template.Name);
            }

            var templateName = InformationManager.DtmFamilySettings.GetString(PersistenceReportStyleKey, string.Empty);
            if (string.IsNullOrEmpty(templateName) || !_reportTemplates.Contains(templateName))
            {
                templateName = args.DefaultReportTemplate.Name;
            }

            if (_toolbar != null)
            {
                _toolbar.UpdateReportTemplateMenu(_reportTemplates, templateName);
            }

            return templateName;
        }

        private void UpdateToolbar()
        {
            if (_toolbar != null)
            {
                // Button states are derived from five inputs: whether the viewer shows a report,
                // the row count, RO mode, the session lock and the busy flag.
                bool isReportActive = snapshotReportViewer.ReportActive;
                int reportListCount = gridSegmentSnapshots.DataRows.Count;

                // Example: with a report shown, three rows, RO off, an unlocked session and no
                // command running, every flag is true if the Excel command is enabled. In RO mode
                // canCreate, canDelete, canExportToExcel and canSetPaperKind turn false, while the
                // others stay true.
                bool canCreate = !IsRoMode && !SessionLocked && !CommandActive;
                bool canDeleteCurrent = isReportActive && !CommandActive;
                bool canDelete = reportListCount > 0 && !IsRoMode && !CommandActive;
                bool canSaveCurrent = isReportActive && !SessionLocked && !CommandActive;
                bool canSave = reportListCount > 0 && !SessionLocked && !CommandActive;
                bool canPrint = isReportActive && !CommandActive;
                bool canExportToExcel = isReportActive && ExcelExportEnabled && !IsRoMode && !CommandActive;
                bool canSetPaperKind = isReportActive && !IsRoMode;

                _toolbar.UpdateFileManagementButtons(
                    canCreate,
                    canDeleteCurrent,
                    canDelete,
                    canSaveCurrent,
                    canSave);
                _toolbar.UpdateAddtionalButtons(canPrint, canExportToExcel);
                _toolbar.UpdateSettingsButtons(isReportActive, canSetPaperKind);
                // NaN goes in as the zoom value, and the five zoom buttons follow whether a report
                // is shown. The actual factor is passed from snapshotReportViewer_ZoomChanged.
                _toolbar.UpdateZoomButtons(
                    double.NaN,
                    isReportActive,
                    isReportActive,
                    isReportActive,
                    isReportActive,
                    isReportActive);
            }
        }

        private void UpdateNavigationButtons()
        {
            if (_toolbar != null)
            {
                bool isReportActive = snapshotReportViewer.ReportActive;

                // PageIndex plus one is shown while a report is active. Example: PageIndex 0 of 3
                // pages shows page 1 with back disabled and forward enabled, and PageIndex 2 shows
                // page 3 with forward disabled. Without a report both directions are off.
                int currentPage = snapshotReportViewer.PageIndex;
                int pageCount = snapshotReportViewer.PageCount;

                if (isReportActive)
                {
                    ++currentPage;
                }

                _toolbar.UpdateNavigateButtons(
                    currentPage,
                    pageCount,
                    isReportActive && currentPage > 1,
                    isReportActive && currentPage < pageCount);
            }
        }

        /// <summary>
        /// Updates the toolbar and sets the flag CommandIsActive.
        /// </summary>
        private bool CommandIsActive
        {
            get
            {
                return _commandIsActive;
            }
            // Every assignment refreshes the toolbar, even one of the same value, so callers use
            // this setter and not _commandIsActive to keep the buttons in step.
            set
            {
                _commandIsActive = value;
                UpdateToolbar();
                return;
            }
        }

        #endregion

        private void SetRoMode(bool isRo, bool forceUpdate)
        {
            // Column visibility is applied on every call. In RO mode only Date stays visible,
            // which matches the ROReport AddRow that fills only the Date cell.
            columnComment.Visible = !isRo;
            columnResultImage.Visible = !isRo;
            columnResultString.Visible = !isRo;

            // The first two terms together mean the flag is changing, in either direction.
            // forceUpdate applies the auto-size column even without a change, as the constructor
            // needs.
            if ((_isRo && !isRo) || (isRo && !_isRo) || forceUpdate)
            {
                if (!isRo)
                {
                    gridSegmentSnapshots.AutoSizeColumn = columnComment;
                    gridSegmentSnapshots.AutoSizeColumnMode = ColumnAutoSizeMode.FillWidth;
                }
                else
                {
                    gridSegmentSnapshots.AutoSizeColumn = columnDate;
                    gridSegmentSnapshots.AutoSizeColumnMode = ColumnAutoSizeMode.FillWidth;
                }
            }

            _isRo = isRo;
        }

        private void AddRow(SnapshotListItem report)
        {
            // Tag holds report.Id, which SelectReport and GetSelectedReportGuid read back as a
            // Guid. The image cell also gets the icon's name as its accessible description.
            // EndEdit commits the new row.
            DbC.RequireMemberNotNull(this, report);

            Xceed.Grid.DataRow row = gridSegmentSnapshots.DataRows.AddNew();
            row.Tag = report.Id;

            DateTime dateTime = report.StartTime;
            row.Cells["Date"].Value = dateTime;
            row.Cells["ResultImage"].Value = ResourceManager.GetImage(SnapshotResourceReader.GetLocalizedImage(report.ResultIcon, SnapshotResourceReader.ImageSize.Small));
            row.Cells["ResultImage"].AccessibleDescription = report.ResultIcon.ToString();
            row.Cells["ResultString"].Value = report.ResultString;
            row.Cells["Comment"].Value = report.Description;

            row.EndEdit();
        }

        private void AddRow(ROReport report)
        {
            // RO rows get only a Date, converted to local time, and a Tag built from the report's
            // Id with new Guid. The selection handler builds the same Guid to find the report
            // again.
            DbC.RequireMemberNotNull(this, report);

            Xceed.Grid.DataRow row = gridSegmentSnapshots.DataRows.AddNew();

            row.Tag = new Guid(report.Id);

            DateTime dateTime = Briririx.DataTypes.Snapshot.SnapshotReader.ConvertToLocalTime(report.Date);
            row.Cells["Date"].Value = dateTime;

            row.EndEdit();
        }

        #region Nested type

        /// <summary>
        /// Entry of the paper size menu. ToString returns the localized label, so the entry reads
        /// as that label wherever it is turned into a string. PaperKind carries the value that
        /// SetPaperKind applies.
        /// </summary>
        private class ReportPaperKind
        {
            public PaperKind PaperKind
            {
                get;
                private set;
            }

            public string Label
            {
                get;
                private set;
            }

            public ReportPaperKind(PaperKind paperKind, string label)
            {
                PaperKind = paperKind;
                Label = label;
            }

            public override string ToString()
            {
                return Label;
            }
        }

        #endregion

        #region IManagedDataComponent members

        void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            // Adds the selection observer to the data manager, listens for session changes and
            // requests EnvironmentInformation.ResourcesPath with DeviceApplicationPath_Response as
            // the callback. RO report display needs that path to be set.
            dataManager.AddObserver(_selectedSnapshotReportsObserver);

            informationManager.SessionStateChanged += InformationManager_SessionStateChanged;

            dataManager.Read(0, new DataPath("EnvironmentInformation.ResourcesPath"), DeviceApplicationPath_Response);
        }

        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            // Releases the observer created in the constructor.
            _selectedSnapshotReportsObserver.Release();
        }

        #endregion
    }
}

#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Components.GUI.NativeControls;
using Xceed.Grid;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Infrastructure.DesignByContract;

#endregion

namespace Briririx.Adm.Controls.Monitoring
{
    public class DeviceMeasurements : ManagedControlContainerBase, IManagedDataComponent
    {
        private enum SubscriptionId
        {
            NodeCount,
        }

        private CodiaGrid gridDeviceMeasurements;
        private ParameterSection sectionDeviceMeasurements;
        private AdvancedPanel panelResetLLAppearancesAndFFTokenMisses;
        private CommandButton commandbuttonResetLLAppearancesAndFFTokenMisses;
        private StandardControlTemplate stdcontroltemplateGrid;
        private System.ComponentModel.IContainer components;
        private CodiaColumn colNodeIsLAS;
        private CodiaColumn colNodeIsUnknownOrMissing;
        private CodiaColumn colNodeAddress;
        private CodiaColumn colNodeTag;
        private CodiaColumn colNodeSignal;
        private CodiaColumn colNodeNoise;
        private CodiaColumn colNodeJitter;
        private CodiaColumn colNodePolarity;
        private CodiaColumn colNodeLiveListAppearances;
        private CodiaColumn colNodeFFTokenMisses;
        private CodiaColumn colNodeFFTokenMissesHistory;
        private CodiaColumn colNodeCouplerError;


        private PrireLin.Frameworks.GUIBase.IInformationManager informationManager;
        private PrireLin.Frameworks.GUIBase.IDataManager dataManager;
        private readonly Observer dataObserver;
        private EnumCombobox comboboxNodeTagSelection;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            sectionDeviceMeasurements = new ParameterSection();
            this.panelResetLLAppearancesAndFFTokenMisses = new AdvancedPanel();
            this.commandbuttonResetLLAppearancesAndFFTokenMisses = new CommandButton();
            this.stdcontroltemplateGrid = new StandardControlTemplate();
            this.gridDeviceMeasurements = new CodiaGrid();
            this.comboboxNodeTagSelection = new EnumCombobox();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceMeasurements)).BeginInit();
            this.sectionDeviceMeasurements.SuspendLayout();
            this.panelResetLLAppearancesAndFFTokenMisses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandbuttonResetLLAppearancesAndFFTokenMisses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stdcontroltemplateGrid)).BeginInit();
            this.stdcontroltemplateGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxNodeTagSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionDeviceMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionDeviceMeasurements, true);
            this.sectionDeviceMeasurements.AutoSize = true;
            this.sectionDeviceMeasurements.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.sectionDeviceMeasurements.Controls.Add(this.panelResetLLAppearancesAndFFTokenMisses);
            this.sectionDeviceMeasurements.Controls.Add(this.stdcontroltemplateGrid);
            this.sectionDeviceMeasurements.Controls.Add(this.comboboxNodeTagSelection);
            this.sectionDeviceMeasurements.DataPath = new DataPath("^.Snapshot.Segment");
            this.sectionDeviceMeasurements.DataPathValid = true;
            this.sectionDeviceMeasurements.Dock = DockStyle.Top;
            this.sectionDeviceMeasurements.HeaderCaption.FontStyle = FontStyle.Bold;
            this.sectionDeviceMeasurements.HeaderCaption.Text = "Nodes";
            this.sectionDeviceMeasurements.Location = new System.Drawing.Point(0, 0);
            this.sectionDeviceMeasurements.Name = "sectionDeviceMeasurements";
            this.sectionDeviceMeasurements.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
            this.sectionDeviceMeasurements.RootPathProvider = this;
            this.sectionDeviceMeasurements.Size = new System.Drawing.Size(600, 114);
            this.sectionDeviceMeasurements.TabIndex = 0;
            // 
            // panelResetLLAppearancesAndFFTokenMisses
            // 
            this.panelResetLLAppearancesAndFFTokenMisses.AutoSize = true;
            this.panelResetLLAppearancesAndFFTokenMisses.AutoSizeDirection = AutoSizeDirection.Vertical;
            this.panelResetLLAppearancesAndFFTokenMisses.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelResetLLAppearancesAndFFTokenMisses.Controls.Add(this.commandbuttonResetLLAppearancesAndFFTokenMisses);
            this.panelResetLLAppearancesAndFFTokenMisses.Dock = DockStyle.Top;
            this.panelResetLLAppearancesAndFFTokenMisses.Location = new System.Drawing.Point(24, 75);
            this.panelResetLLAppearancesAndFFTokenMisses.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.panelResetLLAppearancesAndFFTokenMisses.Name = "panelResetLLAppearancesAndFFTokenMisses";
            this.panelResetLLAppearancesAndFFTokenMisses.Size = new System.Drawing.Size(560, 23);
            this.panelResetLLAppearancesAndFFTokenMisses.TabIndex = 2;
            // 
            // commandbuttonResetLLAppearancesAndFFTokenMisses
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandbuttonResetLLAppearancesAndFFTokenMisses, true);
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.AutoSize = true;
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.ButtonOptions.Size = new System.Drawing.Size(136, 23);
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.DataPath = new DataPath("Reset.ResetNodeCounters");
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.DataPathValid = true;
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.LabelSettings.Visible = false;
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.Location = new System.Drawing.Point(424, 0);
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.Name = "commandbuttonResetLLAppearancesAndFFTokenMisses";
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.ParameterStateVisibility = ControlVisibility.Hidden;
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.RootPathProvider = this;
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.Size = new System.Drawing.Size(136, 23);
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.TabIndex = 0;
            this.commandbuttonResetLLAppearancesAndFFTokenMisses.VirtualDeviceParameter = true;
            // 
            // stdcontroltemplateGrid
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stdcontroltemplateGrid, true);
            this.stdcontroltemplateGrid.AutoSize = true;
            this.stdcontroltemplateGrid.Controls.Add(this.gridDeviceMeasurements);
            this.stdcontroltemplateGrid.Dock = DockStyle.Top;
            this.stdcontroltemplateGrid.LabelSettings.Visible = false;
            this.stdcontroltemplateGrid.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Bottom;
            this.stdcontroltemplateGrid.Location = new System.Drawing.Point(0, 50);
            this.stdcontroltemplateGrid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stdcontroltemplateGrid.Name = "stdcontroltemplateGrid";
            this.stdcontroltemplateGrid.ObserveSubControlsDataState = true;
            this.stdcontroltemplateGrid.ResourceManagerProvider = this;
            this.stdcontroltemplateGrid.Size = new System.Drawing.Size(584, 17);
            this.stdcontroltemplateGrid.TabIndex = 3;
            // 
            // gridDeviceMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridDeviceMeasurements, true);
            this.gridDeviceMeasurements.AutoSize = true;
            this.gridDeviceMeasurements.DataPathValid = true;
            this.gridDeviceMeasurements.Dock = DockStyle.Top;
            this.gridDeviceMeasurements.Location = new System.Drawing.Point(24, 0);
            this.gridDeviceMeasurements.Name = "gridDeviceMeasurements";
            this.gridDeviceMeasurements.RootPathProvider = this.sectionDeviceMeasurements;
            this.gridDeviceMeasurements.Size = new System.Drawing.Size(560, 17);
            this.gridDeviceMeasurements.TabIndex = 1;
            // 
            // comboboxNodeTagSelection
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxNodeTagSelection, true);
            this.comboboxNodeTagSelection.AutoSize = true;
            this.comboboxNodeTagSelection.ComboboxOptions.Size = new System.Drawing.Size(328, 21);
            this.comboboxNodeTagSelection.DataPath = new DataPath("NodeTagSelection");
            this.comboboxNodeTagSelection.DataPathValid = true;
            this.comboboxNodeTagSelection.Dock = DockStyle.Top;
            this.comboboxNodeTagSelection.LabelSettings.Width = 200;
            this.comboboxNodeTagSelection.Location = new System.Drawing.Point(24, 21);
            this.comboboxNodeTagSelection.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
            this.comboboxNodeTagSelection.Name = "comboboxNodeTagSelection";
            this.comboboxNodeTagSelection.RootPathProvider = this.sectionDeviceMeasurements;
            this.comboboxNodeTagSelection.Size = new System.Drawing.Size(560, 21);
            this.comboboxNodeTagSelection.TabIndex = 0;
            this.comboboxNodeTagSelection.ValueChanged += new System.EventHandler(this.ComboboxNodeTagSelection_ValueChanged);
            // 
            // DeviceMeasurements
            // 
            this.Controls.Add(this.sectionDeviceMeasurements);
            this.Name = "DeviceMeasurements";
            this.Size = new System.Drawing.Size(600, 200);
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceMeasurements)).EndInit();
            this.sectionDeviceMeasurements.ResumeLayout(false);
            this.sectionDeviceMeasurements.PerformLayout();
            this.panelResetLLAppearancesAndFFTokenMisses.ResumeLayout(false);
            this.panelResetLLAppearancesAndFFTokenMisses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandbuttonResetLLAppearancesAndFFTokenMisses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stdcontroltemplateGrid)).EndInit();
            this.stdcontroltemplateGrid.ResumeLayout(false);
            this.stdcontroltemplateGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxNodeTagSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Constructors / Destructors

        public DeviceMeasurements()
        {
            InitializeComponent();
            BuildDeviceMeasurementsGrid();

            dataObserver = new Observer(this);
            dataObserver.Update += this.DataObserver_Update;
            sectionDeviceMeasurements.FullDataPathChanged += this.SectionDeviceMeasurements_FullDataPathChanged;
        }
        #endregion
        #region Operations

        public void RemoveHistoryColumns()
        {
            colNodeFFTokenMissesHistory.DataPathValid = false;
            colNodeFFTokenMissesHistory.Visible = false;
            colNodeFFTokenMissesHistory.ColumnController.DataPathValid = false;
        }
        #endregion
        #region ManagedControlContainerBase Members

        protected override void OnInitialize()
        {
            base.OnInitialize();

            IResourceManager resManager = ResourceManager;
            sectionDeviceMeasurements.HeaderCaption.Text = resManager.GetString("Monitoring.Strings", "Section.DeviceMeasurements.Caption", "2482f7bb-1be3-431d-8406-90ec7de3b0ae", "Device Measurements", "Parameter Section Title");

            colNodeIsLAS.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.IsLAS.Caption", "bb5f3c98-4e51-4881-a7e1-d1042241fc4d", "LAS", "Column caption for column NodeIsLAS in Device Measurements Grid");
            colNodeIsUnknownOrMissing.Title = "";
            colNodeAddress.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeAddress.Caption", "89402a8d-e7ad-40cc-8e99-b607857bce40", "Address", "Column caption for column NodeAddress in Device Measurements Grid");
            colNodeTag.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeTag.Caption", "160adf00-c721-4f76-ae20-9d28acc87e77", "Device Tag", "Column caption for column NodeTag in Device Measurements Grid");
            colNodeJitter.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeJitter.Caption", "2ec8285f-8d84-4d58-aee8-a3668b9aaa87", "Jitter", "Column caption for column NodeJitter in Device Measurements Grid");
            colNodeNoise.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeNoise.Caption", "cb4e8aa3-442c-46e4-9866-a0069eb97d2b", "Noise", "Column caption for column NodeNoise in Device Measurements Grid");
            colNodePolarity.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodePolarity.Caption", "bc5b78c7-ba81-47c1-b98e-40b75d8b4935", "Polarity", "Column caption for column NodePolarity in Device Measurements Grid");
            colNodeSignal.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeSignal.Caption", "304ab18d-e499-4957-95a6-208a88803107", "Signal Level", "Column caption for column NodeSignal in Device Measurements Grid");
            colNodeLiveListAppearances.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeLiveListApp.Caption", "5a27e33d-1cfe-4455-925f-d0c2f8b66951", "Live List Appearances", "Column caption for column NodeLiveListApp in Device Measurements Grid");
            colNodeFFTokenMisses.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeFFTokenMisses.Caption", "6463c362-1cee-44be-b3d1-12261bb53279", "Pass Token Misses", "Column caption for column NodeFFTokenMisses in Device Measurements Grid");
            colNodeFFTokenMissesHistory.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeFFTokenMissesHistory.Caption", "a525f294-d617-4b43-940e-71eeeadeed78", "Pass Token Misses in Last History Period", "Column caption for column NodeFFTokenMissesHistory in Device Measurements Grid");
            colNodeCouplerError.Title = resManager.GetString("Monitoring.Strings", "DeviceMeasurementsGrid.Columns.NodeCouplerError.Caption", "2769712c-1fe7-4cb3-85c8-990fd1446f25", "Coupler Alarms", "Column caption for column CouplerAlarms in Device Measurements Grid");

            // register the column controllers
            ControlManager.RegisterManageableControl(colNodeFFTokenMisses.ColumnController);
            ControlManager.RegisterManageableControl(colNodeFFTokenMissesHistory.ColumnController);
            ControlManager.RegisterManageableControl(colNodeIsLAS.ColumnController);
            ControlManager.RegisterManageableControl(colNodeCouplerError.ColumnController);
        }

        protected override void OnRelease()
        {
            ControlManager.UnregisterManageableControl(colNodeFFTokenMisses.ColumnController);
            ControlManager.UnregisterManageableControl(colNodeFFTokenMissesHistory.ColumnController);
            ControlManager.UnregisterManageableControl(colNodeIsLAS.ColumnController);
            ControlManager.UnregisterManageableControl(colNodeCouplerError.ColumnController);

            base.OnRelease();
        }
        #endregion
        #region Private Members

        private void BuildDeviceMeasurementsGrid()
        {
            gridDeviceMeasurements.BeginInit();

            colNodeIsLAS = new CodiaColumn("DeviceIsLAS", ImageCellAdapter.ColumnDataType);
            colNodeIsLAS.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            colNodeIsLAS.DataPath = new DataPath("FF_IS_LAS");
            colNodeIsLAS.DataPathValid = true;
            colNodeIsLAS.Width = 30;
            colNodeIsLAS.CanBeSorted = false;

            colNodeIsUnknownOrMissing = new CodiaColumn("UnknownNode", ImageCellAdapter.ColumnDataType);
            colNodeIsUnknownOrMissing.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            colNodeIsUnknownOrMissing.CanBeSorted = false;
            colNodeIsUnknownOrMissing.DataPath = new DataPath("UNKNOWN_MISSING_NODE");
            colNodeIsUnknownOrMissing.DataPathValid = true;
            colNodeIsUnknownOrMissing.Width = 30;
            colNodeIsUnknownOrMissing.CellRightBorder = 0;

            colNodeAddress = new CodiaColumn("Address", TextCellAdapter.ColumnDataType);
            colNodeAddress.DataPath = new DataPath("Address");
            colNodeAddress.DataPathValid = true;
            colNodeAddress.Width = 40;
            colNodeAddress.SortDirection = Xceed.Grid.SortDirection.Ascending;

            colNodeTag = new CodiaColumn("TAG", TextCellAdapter.ColumnDataType);
            colNodeTag.DataPath = new DataPath("VisibleNodeTag");
            colNodeTag.DataPathValid = true;

            colNodeSignal = new CodiaColumn("NODE_SIGNAL_LEVEL", TextCellAdapter.ColumnDataType);
            colNodeSignal.DataPath = new DataPath("NODE_SIGNAL_LEVEL.Actual");
            colNodeSignal.DataPathValid = true;
            colNodeSignal.Width = 70;

            colNodeNoise = new CodiaColumn("NODE_NOISE_LEVEL", TextCellAdapter.ColumnDataType);
            colNodeNoise.DataPath = new DataPath("NODE_NOISE_LEVEL");
            colNodeNoise.DataPathValid = true;
            colNodeNoise.Width = 70;

            colNodeJitter = new CodiaColumn("NODE_JITTER_LEVEL", TextCellAdapter.ColumnDataType);
            colNodeJitter.DataPath = new DataPath("NODE_JITTER_LEVEL");
            colNodeJitter.DataPathValid = true;
            colNodeJitter.Width = 70;

            colNodePolarity = new CodiaColumn("NODE_POLARITY", TextCellAdapter.ColumnDataType);
            colNodePolarity.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            colNodePolarity.DataPath = new DataPath("NODE_POLARITY");
            colNodePolarity.DataPathValid = true;
            colNodePolarity.Width = 70;

            colNodeLiveListAppearances = new CodiaColumn("LIVE_LIST_APPEARANCES", TextCellAdapter.ColumnDataType);
            colNodeLiveListAppearances.DataPath = new DataPath("LIVE_LIST_APPEARANCES");
            colNodeLiveListAppearances.DataPathValid = true;
            colNodeLiveListAppearances.Width = 50;

            colNodeFFTokenMisses = new CodiaColumn("FF_TOKEN_MISSES", TextCellAdapter.ColumnDataType);
            colNodeFFTokenMisses.DataPath = new DataPath("FF_TOKEN_MISSES");
            colNodeFFTokenMisses.DataPathValid = true;
            colNodeFFTokenMisses.Visible = true;
            colNodeFFTokenMisses.Width = 50;

            colNodeFFTokenMissesHistory = new CodiaColumn("D_NODE_FF_PT_HistoryStatistic", TextCellAdapter.ColumnDataType);
            colNodeFFTokenMissesHistory.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Right;
            colNodeFFTokenMissesHistory.DataPath = new DataPath("D_NODE_FF_PT_HistoryStatistic");
            colNodeFFTokenMissesHistory.DataPathValid = true;
            colNodeFFTokenMissesHistory.Visible = true;
            colNodeFFTokenMissesHistory.Width = 80;

            colNodeCouplerError = new CodiaColumn("NODE_COUPLER_ERROR", ImageCellAdapter.ColumnDataType);
            colNodeCouplerError.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            colNodeCouplerError.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            colNodeCouplerError.DataPath = new DataPath("NODE_COUPLER_ERROR");
            colNodeCouplerError.DataPathValid = true;
            colNodeCouplerError.Visible = true;
            colNodeCouplerError.Width = 30;
            colNodeCouplerError.CanBeSorted = false;

            gridDeviceMeasurements.AddColumns(colNodeIsLAS, colNodeIsUnknownOrMissing, colNodeAddress, colNodeTag, colNodeSignal, colNodeNoise, colNodeJitter, colNodePolarity, colNodeLiveListAppearances, colNodeFFTokenMisses, colNodeFFTokenMissesHistory, colNodeCouplerError);

            gridDeviceMeasurements.InnerGridControl.AutoSizeColumn = colNodeTag;
            gridDeviceMeasurements.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.StackingSize;
            gridDeviceMeasurements.DataPathValid = true;

            GridElementVisibilityController cont;

            cont = new GridElementVisibilityController(colNodeFFTokenMissesHistory, true, false);
            cont.RootPathProvider = this;
            cont.DataPath = new DataPath("^.Snapshot.System.FieldbusTypeIsFF");
            cont.AdditionalDataPaths = new DataPath[1] { new DataPath("Statistics.HistoryFramingErrors") };
            cont.DataPathValid = true;
            cont.ConjunctionType = ConjunctionType.And;
            colNodeFFTokenMissesHistory.ColumnController = cont;

            cont = new GridElementVisibilityController(colNodeFFTokenMisses, true, false);
            cont.RootPathProvider = this;
            cont.DataPath = new DataPath("^.Snapshot.System.FieldbusTypeIsFF");
            cont.DataPathValid = true;
            colNodeFFTokenMisses.ColumnController = cont;

            cont = new GridElementVisibilityController(colNodeIsLAS, true, false);
            cont.RootPathProvider = this;
            cont.DataPath = new DataPath("^.Snapshot.System.FieldbusTypeIsFF");
            cont.AdditionalDataPaths = new DataPath[1] { new DataPath("^.Snapshot.System.SupportsAdmRevision5") };
            cont.DataPathValid = true;
            cont.ConjunctionType = ConjunctionType.And;
            colNodeIsLAS.ColumnController = cont;

            cont = new GridElementVisibilityController(colNodeCouplerError, true, false);
            cont.RootPathProvider = this;
            cont.DataPath = new DataPath("^.Snapshot.Segment.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport");
            cont.AdditionalDataPaths = new DataPath[1] { new DataPath("^.Snapshot.Segment.NodeCouplerErrors.Message") };
            cont.DataPathValid = true;
            cont.ConjunctionType = ConjunctionType.And;
            colNodeCouplerError.ColumnController = cont;            

            gridDeviceMeasurements.EndInit();
        }

        private void AddNewRow(int nodeIndex)
        {
            foreach (CodiaRow r in gridDeviceMeasurements.InnerGridControl.DataRows)
            {
                if ((int)r.Tag == nodeIndex)
                {
                    r.DataPathValid = true;
                    r.Visible = true;
                    return;
                }
            }

            CodiaRow row = gridDeviceMeasurements.AddNewRow();
            row.Tag = nodeIndex;
            row.DataPath = new DataPath(String.Format("Node[{0}]", nodeIndex));
            row.DataPathValid = true;
            ((ExtendedDataCell)row[colNodeTag]).CellAdapter = new TextCellAdapter(new StringAdapter());
            ((ExtendedDataCell)row[colNodeIsUnknownOrMissing]).CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
            ((ExtendedDataCell) row[colNodeAddress]).CellAdapter = new TextCellAdapter(new IntegerAdapter());
            ((ExtendedDataCell) row[colNodeIsLAS]).CellAdapter = new ImageCellAdapter(new BooleanAdapter());
            ((ExtendedDataCell) row[colNodeSignal]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), true);
            ((ExtendedDataCell) row[colNodeJitter]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), true);
            ((ExtendedDataCell) row[colNodeNoise]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), true);
            ((ExtendedDataCell) row[colNodePolarity]).CellAdapter = new TextCellAdapter(new EnumerationAdapter());
            ((ExtendedDataCell) row[colNodeLiveListAppearances]).CellAdapter = new TextCellAdapter(new IntegerAdapter());
            ((ExtendedDataCell) row[colNodeFFTokenMisses]).CellAdapter = new TextCellAdapter(new IntegerAdapter());
            ((ExtendedDataCell)row[colNodeFFTokenMissesHistory]).CellAdapter = new TextCellAdapter(new StringAdapter());
            ((ExtendedDataCell)row[colNodeCouplerError]).CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
            row.EndEdit();
        }
        #endregion
        #region IManagedDataComponent Members

        void IManagedDataComponent.Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.informationManager = informationManager;
            this.informationManager.SessionStateChanged += InformationManager_SessionStateChanged;
            UpdateObserverState();

            this.dataManager = dataManager;
            this.dataManager.AddObserver(dataObserver);
        }

        void IManagedDataComponent.Release(ReleaseReason reason)
        {
            informationManager.SessionStateChanged -= InformationManager_SessionStateChanged;
            informationManager = null;

            dataObserver.Release();
            dataManager = null;
        }

        private void InformationManager_SessionStateChanged(object sender, SessionStateChangedEventArgs e)
        {
            UpdateObserverState();
        }
        #endregion
        #region Event Handling

        private void SectionDeviceMeasurements_FullDataPathChanged(object sender, DataPathChangedEventArgs e)
        {
            if (e.DataPathValid == true)
            {
                dataObserver.Enabled = false;
                gridDeviceMeasurements.ClearRows();
                dataObserver.Clear();
                // Monitor the segment node count, so we always keep the same amount of nodes.
                dataObserver.AddSubscription((uint)SubscriptionId.NodeCount, e.DataPath.Append(new DataPath("TotalNodeCount")));
            }

            UpdateObserverState();
        }

        private void UpdateObserverState()
        {
            if(FullDataPathValid && informationManager != null && (informationManager.SessionState & SessionState.DataAccessStarted) > 0 && (informationManager.SessionState & (SessionState.OfflineProcessing | SessionState.NewDeviceDownload)) == 0)
            {
                dataObserver.Enabled = true;
            }
            else
            {
                dataObserver.Enabled = false;
                gridDeviceMeasurements.ClearRows();
            }
        }

        private void DataObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            DbC.Require(this, sender == this.dataObserver, "Got an update from wrong observer!");

            foreach (DataContainer container in e.Updates)
            {
                if (container.ClientReference == (uint)SubscriptionId.NodeCount)
                {
                    gridDeviceMeasurements.BeginInit();

                    uint totalNodeCount = ((BrinoLin.BasicDataTypes.U32Value) container.Value).Value;
                    int highestVisibleNodeIndex = -1;
                    foreach (DataRow r in gridDeviceMeasurements.InnerGridControl.DataRows)
                    {
                        if (r.Visible)
                        {
                            if ((int)r.Tag >= totalNodeCount)
                            {
                                r.Visible = false;
                                ((CodiaRow)r).DataPathValid = false;
                            }
                            else
                            {
                                highestVisibleNodeIndex = Math.Max(highestVisibleNodeIndex, (int)r.Tag);
                            }
                        }
                    }

                    for(int i = highestVisibleNodeIndex + 1; i < totalNodeCount; i++)
                    {
                        AddNewRow(i);
                    }

                    gridDeviceMeasurements.EndInit();
                }
            }
        }
        #endregion Event Handling
        #region VisibileTagSelectionCombobox
        private void ComboboxNodeTagSelection_ValueChanged(object sender, EventArgs e)
        {
            this.colNodeTag.Title = this.comboboxNodeTagSelection.StringValue;
        }
        #endregion
    }
}

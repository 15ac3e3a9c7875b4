/*
 * Builds a field diagnostic parameter panel with one section. The section holds a ten-row
 * condition grid, four integer boxes bound to the FFResourceBlockParameters values FD_FAIL_PRI,
 * FD_OFFSPEC_PRI, FD_MAINT_PRI and FD_CHECK_PRI, two simulate command buttons, and a label bound
 * to FD_RECOMMEN_ACT. The constructor lays out the fixed controls through InitializeComponent, but
 * the grid columns and rows are created only later, when OnInitialize calls BuildGrid.
 * OnInitialize uses the application type and the Readonly flag to hide controls and choose which
 * grid columns appear, then fills the section header and column titles from the resource manager.
 * Readonly has to be set before OnInitialize runs, because nothing reads it afterwards.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using Xceed.Grid;

namespace Briririx.ZenraFen.Controls.Parameterization
{
	/// <summary>
	/// Most child controls name sectionFieldDiagnostic as their RootPathProvider, and the section
	/// in turn names this container, so the relative data paths set on the children are given
	/// against the section.
	/// </summary>
	public class FDConditionContainer : ManagedControlContainerBase
	{
		/// <summary>
		/// Only OnInitialize and BuildGrid read this. The setter just stores the value, so changing
		/// it after initialization neither hides controls nor locks grid columns that already
		/// exist.
		/// </summary>
		private bool _readonly;	
		/// <summary>
		/// The ten column fields stay null until BuildGrid creates them, so any code touching them
		/// before OnInitialize has called BuildGrid would hit a NullReferenceException.
		/// </summary>
		private CodiaColumn _colCondition;		
		private CodiaColumn _colFailStatus;
		private CodiaColumn _colFailMapMask;
		private CodiaColumn _colOosStatus;
		private CodiaColumn _colOosMapMask;
		private CodiaColumn _colMrStatus;
		private CodiaColumn _colMrMapMask;
		private CodiaColumn _colCheckStatus;
		private CodiaColumn _colCheckMapMask;
		private CodiaColumn _colSimulate;
		/// <summary>
		/// Every control inside this section is docked Top, and WinForms docks the last-added
		/// control first. The visible order therefore runs opposite to the Controls.Add calls: the
		/// label at the top (y 10), then the grid container (34), the activate button (59), the
		/// deactivate button (90), and the four integer boxes from integerTextbox1 (121) down to
		/// integerTextbox4 (205).
		/// </summary>
		private ParameterSection sectionFieldDiagnostic;
		private StandardControlTemplate containerFieldDiagnosticGrid;
		private CodiaGrid gridFieldDiagnostic;
		private UniversalLabel labelFDRecommenAct;
		private IntegerTextbox integerTextbox4;
		private IntegerTextbox integerTextbox3;
		private IntegerTextbox integerTextbox2;
		private IntegerTextbox integerTextbox1;
		private CommandButton buttonDeactivateFDSimulate;
		private CommandButton buttonActivateFDSimulate;
		/// <summary>
		/// Dispose disposes this container only when disposing is true and the field is non-null.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// The value shown under this designer category is the same _readonly flag that
		/// OnInitialize and BuildGrid consult.
		/// </summary>
		[Category("Codia Settings")]
		public bool Readonly
		{
			get
			{
				return _readonly;
			}
			set
			{
				_readonly = value;
			}
		}

		#region construction

		public FDConditionContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The order here matters. Visibility presets come first, then BuildGrid creates the
		/// columns, and only after that can their Title properties be assigned, since the column
		/// fields are null until BuildGrid has run.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// if we are within the plant explorer => disable simulation buttons
			if (InformationManager.ApplicationType == ApplicationType.PlantExplorer)
			{
				// In PlantExplorer both simulate buttons and the label lose their data binding and
				// are hidden by preset. In every other application type they keep the bindings
				// that InitializeComponent gave them.
				this.buttonActivateFDSimulate.DataPathValid = false;
				this.buttonActivateFDSimulate.VisiblePreset = BooleanSetting.False;
				this.buttonDeactivateFDSimulate.DataPathValid = false;
				this.buttonDeactivateFDSimulate.VisiblePreset = BooleanSetting.False;
				this.labelFDRecommenAct.DataPathValid = false;
				this.labelFDRecommenAct.VisiblePreset = BooleanSetting.False;
			}

			// Read-only mode hides the four priority boxes and both buttons but leaves their data
			// paths valid and does not touch the label. The grid side of read-only, locked mask
			// columns and a hidden Simulate column, is applied inside BuildGrid. If PlantExplorer
			// and Readonly are both true, the buttons are hidden by both branches, which is
			// harmless.
			if (this._readonly)
			{
				this.integerTextbox1.VisiblePreset = BooleanSetting.False;
				this.integerTextbox2.VisiblePreset = BooleanSetting.False;
				this.integerTextbox3.VisiblePreset = BooleanSetting.False;
				this.integerTextbox4.VisiblePreset = BooleanSetting.False;
				this.buttonActivateFDSimulate.VisiblePreset = BooleanSetting.False;
				this.buttonDeactivateFDSimulate.VisiblePreset = BooleanSetting.False;
			}

			// build grid
			BuildGrid(InformationManager.ApplicationType);

			// apply resource manager settings
			this.sectionFieldDiagnostic.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.Section.FieldDiagnostic",
				"9f2b5b02-ac27-448c-8689-dfe07b4d47d1",
				"Field Diagnostic",
				"Section header Field Diagnostic");

			// caption column condition
			this._colCondition.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.Condition.Title",
				"97ab180d-2c63-4096-86ed-659a8bab861b",
				"Condition",
				"Title of the column 'condition' in the Field Diagnostic Grid");
			
			// caption column fail status
			this._colFailStatus.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.FailStatus.Title",
				"94a47c4d-0dd7-4de4-9e04-5a755de8fd1a",
				"F",
				"Title of the column 'FailStatus' in the Field Diagnostic Grid");

			// caption column fail mask
			this._colFailMapMask.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.FailMapMask.Title",
				"1663ef5e-9d81-4911-8daf-d132b21d7dd2",
				"Fail",
				"Title of the column 'FailMapMask' in the Field Diagnostic Grid");			

			// caption column oos status
			this._colOosStatus.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.OosStatus.Title",
				"3122d7be-b7c3-4043-b5e3-5bfcc70862d2",
				"O",
				"Title of the column 'OosStatus' in the Field Diagnostic Grid");

			// caption column oos mask
			this._colOosMapMask.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.OosMapMask.Title",
				"e69498eb-bac5-48da-95b9-92a9a0bd6c12",
				"Oos",
				"Title of the column 'OosMapMask' in the Field Diagnostic Grid");

			// caption column mr status
			this._colMrStatus.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.MrStatus.Title",
				"95625b7b-661a-41a3-a102-b6498043b002",
				"M",
				"Title of the column 'MrStatus' in the Field Diagnostic Grid");

			// caption column mr mask
			this._colMrMapMask.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.MapMaskStatus.Title",
				"6b70d263-7188-43b3-b806-f1a2cff6998e",
				"Maint Req.",
				"Title of the column 'MrMapMask' in the Field Diagnostic Grid");

			// caption column check status
			this._colCheckStatus.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.CheckStatus.Title",
				"ec238d3d-10f5-426a-a433-33e70e4d530e",
				"C",
				"Title of the column 'CheckStatus' in the Field Diagnostic Grid");

			// caption column check mask
			this._colCheckMapMask.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.CheckMapMask.Title",
				"ef7f1159-f246-46fe-a3ae-d379cafe00a1",
				"Check",
				"Title of the column 'CheckMapMask' in the Field Diagnostic Grid");

			// caption column simulate
			this._colSimulate.Title = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings",
				"ResourceBlock.FDGrid.Column.Simulate.Title",
				"571740cc-e0cc-43cf-8a0e-fb2c3444d484",
				"Simulate",
				"Title of the column 'Simulate' in the Field Diagnostic Grid");

			// caption of the buttons
			this.buttonActivateFDSimulate.LabelSettings.FixedText = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"ResourceBlock.Button.ActivateFDSimulate.Label", 
				"7b086581-0a63-47ef-a675-8928c415c0e9", 
				"ENABLE_DISABLE", 
				"Button label");

			// Both buttons pass "ENABLE_DISABLE", the same text InitializeComponent already gave
			// them, but each under its own resource key, so the two labels are looked up
			// separately.
			this.buttonDeactivateFDSimulate.LabelSettings.FixedText = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", 
				"ResourceBlock.Button.DeactivateFDSimulate.Label", 
				"cc4b11e1-7ce9-485a-80f6-902bfc62cc45", 
				"ENABLE_DISABLE", 
				"Button label");
		}

		/// <summary>
		/// All ten column objects are created whatever the application type, but outside
		/// ResourceCommander only five are added to the grid. The unused status and Simulate
		/// columns still exist, so OnInitialize can set their titles without null checks.
		/// </summary>
		private void BuildGrid(ApplicationType applicationType)
		{
			// BeginInit here and EndInit at the end bracket all column and row setup as one
			// initialization batch on the grid.
			this.gridFieldDiagnostic.BeginInit();

			// create columns
			this._colCondition = new CodiaColumn("Condition", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
			// The Condition column is always read-only, whatever Readonly says. Its text comes
			// from a TextCellAdapter over a FlagsEnumerationAdapter, assigned per row in the loop
			// below.
			this._colCondition.DataPath = new DataPath("Condition");
			this._colCondition.DataPathValid = true;
			this._colCondition.ReadOnly = true;

			// Each status column is a centered image column 20 pixels wide with no right border,
			// so it sits flush against its mask column. The empty Title set here is replaced in
			// OnInitialize by the localized "F", "O", "M" or "C".
			this._colFailStatus = new CodiaColumn("StatusFail", ImageCellAdapter.ColumnDataType);
			this._colFailStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this._colFailStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this._colFailStatus.DataPath = new DataPath("FAIL_STATUS");
			this._colFailStatus.DataPathValid = true;
			this._colFailStatus.Title = "";
			this._colFailStatus.Width = 20;
			this._colFailStatus.CellRightBorder = 0;
			
			// The four mask columns are combo boxes, editable only while Readonly is false.
			this._colFailMapMask = new CodiaColumn("Fail", ComboBoxCellAdapter.ColumnDataType);
			this._colFailMapMask.DataPath = new DataPath("FAIL_MAP_MASK");
			this._colFailMapMask.DataPathValid = true;
			this._colFailMapMask.ReadOnly = this._readonly;

			this._colOosStatus = new CodiaColumn("StatusOos", ImageCellAdapter.ColumnDataType);
			this._colOosStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this._colOosStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this._colOosStatus.DataPath = new DataPath("OOS_STATUS");
			this._colOosStatus.DataPathValid = true;
			this._colOosStatus.Title = "";
			this._colOosStatus.Width = 20;
			this._colOosStatus.CellRightBorder = 0;
			
			this._colOosMapMask = new CodiaColumn("Oos", ComboBoxCellAdapter.ColumnDataType);
			this._colOosMapMask.DataPath = new DataPath("OOS_MAP_MASK");
			this._colOosMapMask.DataPathValid = true;
			this._colOosMapMask.ReadOnly = this._readonly;

			this._colMrStatus = new CodiaColumn("StatusMr", ImageCellAdapter.ColumnDataType);
			this._colMrStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this._colMrStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this._colMrStatus.DataPath = new DataPath("MAINT_STATUS");
			this._colMrStatus.DataPathValid = true;
			this._colMrStatus.Title = "";
			this._colMrStatus.Width = 20;
			this._colMrStatus.CellRightBorder = 0;
			
			this._colMrMapMask = new CodiaColumn("Mr", ComboBoxCellAdapter.ColumnDataType);
			this._colMrMapMask.DataPath = new DataPath("MAINT_MAP_MASK");
			this._colMrMapMask.DataPathValid = true;
			this._colMrMapMask.ReadOnly = this._readonly;

			this._colCheckStatus = new CodiaColumn("StatusCheck", ImageCellAdapter.ColumnDataType);
			this._colCheckStatus.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this._colCheckStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this._colCheckStatus.DataPath = new DataPath("CHECK_STATUS");
			this._colCheckStatus.DataPathValid = true;
			this._colCheckStatus.Title = "";
			this._colCheckStatus.Width = 20;
			this._colCheckStatus.CellRightBorder = 0;
			
			this._colCheckMapMask = new CodiaColumn("Check", ComboBoxCellAdapter.ColumnDataType);
			this._colCheckMapMask.DataPath = new DataPath("CHECK_MAP_MASK");
			this._colCheckMapMask.DataPathValid = true;
			this._colCheckMapMask.ReadOnly = this._readonly;

			// Simulate is a checkbox column 20 pixels wide, hidden in read-only mode, and it is
			// only added to the grid for ResourceCommander.
			this._colSimulate = new CodiaColumn("Simulate", CheckBoxCellAdapter.ColumnDataType);
			this._colSimulate.DataPath = new DataPath("SIMULATE");
			this._colSimulate.DataPathValid = true;
			this._colSimulate.Width = 20;
			this._colSimulate.Visible = !this._readonly;

			// ResourceCommander gets all ten columns as status/mask pairs followed by Simulate.
			// Any other application type, PlantExplorer included, gets Condition and the four mask
			// columns only.
			if (applicationType == ApplicationType.ResourceCommander)
			{
				this.gridFieldDiagnostic.AddColumns(new Column[] { _colCondition, _colFailStatus, _colFailMapMask,
					_colOosStatus, _colOosMapMask, _colMrStatus, _colMrMapMask, _colCheckStatus, _colCheckMapMask,
					_colSimulate });

			}
			else
			{
				this.gridFieldDiagnostic.AddColumns(new Column[] { _colCondition, _colFailMapMask,
					_colOosMapMask, _colMrMapMask, _colCheckMapMask});
			}
			
			// set databinding of grid
			this.gridFieldDiagnostic.DataPathValid = true;

			// set autosize for the first column
			gridFieldDiagnostic.InnerGridControl.AutoSizeColumn = _colCondition;
			// The Condition column is the one the inner grid auto-sizes, measured over all
			// records.
			gridFieldDiagnostic.InnerGridControl.AutoSizeColumnMode = ColumnAutoSizeMode.AllRecords;
			gridFieldDiagnostic.PerformColumnAutoSize(_colCondition);

            // create and insert new rows
			CodiaRow row;
			int i;
			// Exactly ten rows are created, one per index 0 to 9, each bound to its own
			// FDCondition element; for example, i = 3 gives the data path "FDCondition[3]". The
			// count is fixed, so the bound data cannot add or remove rows.
			for (i = 0; i < 10; i++)
			{
				row = this.gridFieldDiagnostic.AddNewRow();
				row.DataPath = new DataPath("FDCondition[" + i + "]");
				row.DataPathValid = true;

				// row and cell settings
				row[this._colCondition].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
					new FlagsEnumerationAdapter(), false);
				// Each mask cell gets its own ComboBoxCellAdapter over a fresh EnumerationAdapter,
				// so no adapter instance is shared between rows or columns.
				row[this._colFailMapMask].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ComboBoxCellAdapter(
					new EnumerationAdapter());
				row[this._colOosMapMask].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ComboBoxCellAdapter(
					new EnumerationAdapter());
				row[this._colMrMapMask].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ComboBoxCellAdapter(
					new EnumerationAdapter());
				row[this._colCheckMapMask].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ComboBoxCellAdapter(
					new EnumerationAdapter());
				// Status and Simulate cells only get adapters when their columns were added to the
				// grid, which keeps this branch in step with the column choice above.
				if (applicationType == ApplicationType.ResourceCommander)
				{
					row[this._colFailStatus].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter(
						new EnumerationAdapter());
					// BackColorMasterCell links each status image cell to the mask cell of the
					// same row as its back-color master. In row 2, for example, the FAIL_STATUS
					// cell is linked to the FAIL_MAP_MASK cell.
					row[this._colFailStatus].BackColorMasterCell = row[this._colFailMapMask];
					row[this._colOosStatus].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter(
						new EnumerationAdapter());
					row[this._colOosStatus].BackColorMasterCell = row[this._colOosMapMask];
					row[this._colMrStatus].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter(
						new EnumerationAdapter());
					row[this._colMrStatus].BackColorMasterCell = row[this._colMrMapMask];
					row[this._colCheckStatus].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.ImageCellAdapter(
						new EnumerationAdapter());
					row[this._colCheckStatus].BackColorMasterCell = row[this._colCheckMapMask];
					row[this._colSimulate].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
						new BooleanAdapter());
				}

				// validate row
				row.EndEdit();
			}

			// This closes the batch opened by BeginInit; each row was already ended with EndEdit
			// inside the loop.
			this.gridFieldDiagnostic.EndInit();
		}
		#endregion construction

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose call, not from a
			// finalizer, following the standard disposing pattern.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// base.Dispose runs whether or not disposing is true, so the base container always
			// gets to release its own resources.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sectionFieldDiagnostic = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.integerTextbox4 = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.integerTextbox3 = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.integerTextbox2 = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.integerTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.buttonDeactivateFDSimulate = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.buttonActivateFDSimulate = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.containerFieldDiagnosticGrid = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
			this.gridFieldDiagnostic = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.labelFDRecommenAct = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			((System.ComponentModel.ISupportInitialize)(this.sectionFieldDiagnostic)).BeginInit();
			this.sectionFieldDiagnostic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonDeactivateFDSimulate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonActivateFDSimulate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.containerFieldDiagnosticGrid)).BeginInit();
			this.containerFieldDiagnosticGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFieldDiagnostic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFDRecommenAct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionFieldDiagnostic
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFieldDiagnostic, true);
			this.sectionFieldDiagnostic.AutoSize = true;
			this.sectionFieldDiagnostic.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionFieldDiagnostic.Controls.Add(this.integerTextbox4);
			this.sectionFieldDiagnostic.Controls.Add(this.integerTextbox3);
			this.sectionFieldDiagnostic.Controls.Add(this.integerTextbox2);
			this.sectionFieldDiagnostic.Controls.Add(this.integerTextbox1);
			this.sectionFieldDiagnostic.Controls.Add(this.buttonDeactivateFDSimulate);
			this.sectionFieldDiagnostic.Controls.Add(this.buttonActivateFDSimulate);
			this.sectionFieldDiagnostic.Controls.Add(this.containerFieldDiagnosticGrid);
			this.sectionFieldDiagnostic.Controls.Add(this.labelFDRecommenAct);
			this.sectionFieldDiagnostic.DataPathValid = true;
			this.sectionFieldDiagnostic.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionFieldDiagnostic.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionFieldDiagnostic.Location = new System.Drawing.Point(0, 0);
			this.sectionFieldDiagnostic.Name = "sectionFieldDiagnostic";
			this.sectionFieldDiagnostic.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionFieldDiagnostic.RootPathProvider = this;
			this.sectionFieldDiagnostic.Size = new System.Drawing.Size(1064, 249);
			this.sectionFieldDiagnostic.TabIndex = 0;
			// 
			// integerTextbox4
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextbox4, true);
			this.integerTextbox4.AutoSize = true;
			this.integerTextbox4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.FD_CHECK_PRI");
			this.integerTextbox4.DataPathValid = true;
            this.integerTextbox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.integerTextbox4.LabelSettings.Width = 200;
			this.integerTextbox4.Location = new System.Drawing.Point(24, 205);
			this.integerTextbox4.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.integerTextbox4.Name = "integerTextbox4";
			this.integerTextbox4.RootPathProvider = this.sectionFieldDiagnostic;
			this.integerTextbox4.Size = new System.Drawing.Size(1024, 20);
			this.integerTextbox4.TabIndex = 7;
			this.integerTextbox4.TextboxOptions.Size = new System.Drawing.Size(792, 20);
			// 
			// integerTextbox3
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextbox3, true);
			this.integerTextbox3.AutoSize = true;
			this.integerTextbox3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.FD_MAINT_PRI");
			this.integerTextbox3.DataPathValid = true;
            this.integerTextbox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.integerTextbox3.LabelSettings.Width = 200;
			this.integerTextbox3.Location = new System.Drawing.Point(24, 177);
			this.integerTextbox3.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.integerTextbox3.Name = "integerTextbox3";
			this.integerTextbox3.RootPathProvider = this.sectionFieldDiagnostic;
			this.integerTextbox3.Size = new System.Drawing.Size(1024, 20);
			this.integerTextbox3.TabIndex = 6;
			this.integerTextbox3.TextboxOptions.Size = new System.Drawing.Size(792, 20);
			// 
			// integerTextbox2
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextbox2, true);
			this.integerTextbox2.AutoSize = true;
			this.integerTextbox2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.FD_OFFSPEC_PRI");
			this.integerTextbox2.DataPathValid = true;
            this.integerTextbox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.integerTextbox2.LabelSettings.Width = 200;
			this.integerTextbox2.Location = new System.Drawing.Point(24, 149);
			this.integerTextbox2.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.integerTextbox2.Name = "integerTextbox2";
			this.integerTextbox2.RootPathProvider = this.sectionFieldDiagnostic;
			this.integerTextbox2.Size = new System.Drawing.Size(1024, 20);
			this.integerTextbox2.TabIndex = 5;
			this.integerTextbox2.TextboxOptions.Size = new System.Drawing.Size(792, 20);
			// 
			// integerTextbox1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.integerTextbox1, true);
			this.integerTextbox1.AutoSize = true;
			this.integerTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.FD_FAIL_PRI");
			this.integerTextbox1.DataPathValid = true;
            this.integerTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.integerTextbox1.LabelSettings.Width = 200;
			this.integerTextbox1.Location = new System.Drawing.Point(24, 121);
			this.integerTextbox1.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.integerTextbox1.Name = "integerTextbox1";
			this.integerTextbox1.RootPathProvider = this.sectionFieldDiagnostic;
			this.integerTextbox1.Size = new System.Drawing.Size(1024, 20);
			this.integerTextbox1.TabIndex = 4;
			this.integerTextbox1.TextboxOptions.Size = new System.Drawing.Size(792, 20);
			// 
			// buttonDeactivateFDSimulate
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonDeactivateFDSimulate, true);
			this.buttonDeactivateFDSimulate.AutoSize = true;
			this.buttonDeactivateFDSimulate.ButtonOptions.Size = new System.Drawing.Size(792, 23);
			this.buttonDeactivateFDSimulate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeactivateFDSimulate");
			this.buttonDeactivateFDSimulate.DataPathValid = true;
            this.buttonDeactivateFDSimulate.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonDeactivateFDSimulate.LabelSettings.FixedText = "ENABLE_DISABLE";
			this.buttonDeactivateFDSimulate.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Fixed;
			this.buttonDeactivateFDSimulate.LabelSettings.Width = 200;
			this.buttonDeactivateFDSimulate.Location = new System.Drawing.Point(24, 90);
			this.buttonDeactivateFDSimulate.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.buttonDeactivateFDSimulate.Name = "buttonDeactivateFDSimulate";
			this.buttonDeactivateFDSimulate.RootPathProvider = this.sectionFieldDiagnostic;
			this.buttonDeactivateFDSimulate.Size = new System.Drawing.Size(1024, 23);
			this.buttonDeactivateFDSimulate.TabIndex = 3;
			// 
			// buttonActivateFDSimulate
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonActivateFDSimulate, true);
			this.buttonActivateFDSimulate.AutoSize = true;
			this.buttonActivateFDSimulate.ButtonOptions.Size = new System.Drawing.Size(792, 23);
			this.buttonActivateFDSimulate.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ActivateFDSimulate");
			this.buttonActivateFDSimulate.DataPathValid = true;
            this.buttonActivateFDSimulate.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonActivateFDSimulate.LabelSettings.FixedText = "ENABLE_DISABLE";
			this.buttonActivateFDSimulate.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.Fixed;
			this.buttonActivateFDSimulate.LabelSettings.Width = 200;
			this.buttonActivateFDSimulate.Location = new System.Drawing.Point(24, 59);
			this.buttonActivateFDSimulate.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.buttonActivateFDSimulate.Name = "buttonActivateFDSimulate";
			this.buttonActivateFDSimulate.RootPathProvider = this.sectionFieldDiagnostic;
			this.buttonActivateFDSimulate.Size = new System.Drawing.Size(1024, 23);
			this.buttonActivateFDSimulate.TabIndex = 2;
			// 
			// containerFieldDiagnosticGrid
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.containerFieldDiagnosticGrid, true);
			this.containerFieldDiagnosticGrid.AutoSize = true;
			this.containerFieldDiagnosticGrid.Controls.Add(this.gridFieldDiagnostic);
			this.containerFieldDiagnosticGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.containerFieldDiagnosticGrid.LabelSettings.Visible = false;
			this.containerFieldDiagnosticGrid.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.containerFieldDiagnosticGrid.Location = new System.Drawing.Point(0, 34);
			this.containerFieldDiagnosticGrid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.containerFieldDiagnosticGrid.Name = "containerFieldDiagnosticGrid";
			this.containerFieldDiagnosticGrid.ResourceManagerProvider = this;
			this.containerFieldDiagnosticGrid.Size = new System.Drawing.Size(1048, 17);
			this.containerFieldDiagnosticGrid.TabIndex = 8;
			// 
			// gridFieldDiagnostic
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFieldDiagnostic, true);
			this.gridFieldDiagnostic.AutoSize = true;
			this.gridFieldDiagnostic.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridFieldDiagnostic.Location = new System.Drawing.Point(24, 0);
			this.gridFieldDiagnostic.Name = "gridFieldDiagnostic";
			this.gridFieldDiagnostic.RootPathProvider = this.sectionFieldDiagnostic;
			this.gridFieldDiagnostic.Size = new System.Drawing.Size(1024, 17);
			this.gridFieldDiagnostic.TabIndex = 1;
			// 
			// labelFDRecommenAct
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDRecommenAct, true);
			this.labelFDRecommenAct.AutoSize = true;
			this.labelFDRecommenAct.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.FD_RECOMMEN_ACT");
			this.labelFDRecommenAct.DataPathValid = true;
			this.labelFDRecommenAct.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Float;
            this.labelFDRecommenAct.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFDRecommenAct.LabelOptions.Size = new System.Drawing.Size(842, 13);
			this.labelFDRecommenAct.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelFDRecommenAct.Location = new System.Drawing.Point(24, 10);
			this.labelFDRecommenAct.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
			this.labelFDRecommenAct.Name = "labelFDRecommenAct";
			this.labelFDRecommenAct.RootPathProvider = this.sectionFieldDiagnostic;
			this.labelFDRecommenAct.Size = new System.Drawing.Size(1024, 16);
			this.labelFDRecommenAct.TabIndex = 0;
			this.labelFDRecommenAct.Visible = false;
			// 
			// FDConditionContainer
			// 
			this.Controls.Add(this.sectionFieldDiagnostic);
			this.Name = "FDConditionContainer";
			this.Size = new System.Drawing.Size(1064, 290);
			((System.ComponentModel.ISupportInitialize)(this.sectionFieldDiagnostic)).EndInit();
			this.sectionFieldDiagnostic.ResumeLayout(false);
			this.sectionFieldDiagnostic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerTextbox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonDeactivateFDSimulate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonActivateFDSimulate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.containerFieldDiagnosticGrid)).EndInit();
			this.containerFieldDiagnosticGrid.ResumeLayout(false);
			this.containerFieldDiagnosticGrid.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFieldDiagnostic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFDRecommenAct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

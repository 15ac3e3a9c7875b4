/*
 * Builds a diagnosis details panel with three docked sections: block information, block error, and
 * an input port status grid. The designer code binds each section and label through data paths and
 * root path providers, and the grid's provider is the section bound to "IOParameters". The
 * constructor must call InitializeComponent first, because that creates the gridMeasurement
 * instance that BuildGrid then fills. BuildGrid adds one row per GridProperty entry. Each row
 * binds its port, value and status cells relative to the row's own path, and its overall status
 * image relative to the root path.
 */
using System.Drawing;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using PrireLin.Frameworks.GUIBase;
	using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
	using PrireLin.Frameworks.GUIBase.BaseControls;
	using PrireLin.Frameworks.GUIBase.StandardControls;
	using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
	using Xceed.Grid;
	using PrireLin.Components.GUI.Xceed.Grid;
	using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
	using BrinoLin.Infrastructure.DesignByContract;
	using Briririx.ZenraFen.Controls;

	public class DetailsIOTB : ManagedControlContainerBase
    {
		/// <summary>
		/// Block-information labels are created hidden by the designer and are only reached through
		/// the designer-built layout.
		/// </summary>
		private ParameterSection parameterSectionBlockInfo;
		private UniversalLabel labelModeBlockActual;
		private UniversalLabel labelModeBlockTarget;
		private UniversalLabel labelStRev;
		private UniversalLabel labelBlockTag;

		private Container components;
		private ParameterSection parameterSectionBlockError;
		private BlockErrorControl labelBlockError;
		private EnumPicturebox enumXdError;
		/// <summary>
		/// The measurement section, its grid and the grid's container form the nesting that
		/// BuildGrid's rows resolve their paths against.
		/// </summary>
		private ParameterSection sectionMeasurement;
		private CodiaGrid gridMeasurement;
		/// <summary>
		/// Column fields are assigned in BuildGrid and used there as keys to address each row's
		/// cells.
		/// </summary>
		private CodiaColumn colLabel;
		private CodiaColumn colValueStatus;
		private CodiaColumn colStatus;
		private CodiaColumn colOverall;

		private StandardControlTemplate gridMeasurementContainer;

		public DetailsIOTB()
		{
			InitializeComponent();

		    // Fourteen port rows appear in this order. The last flag chooses which rows get a
		    // visibility controller: eight entries pass true and six pass false.
		    var gridProps = new[]
		    {
		        new GridProperty("FREQ_INPUT_1", "FreqInput1OverallStatusImage", GridPropertyType.Float, true),
		        new GridProperty("FREQ_INPUT_2", "FreqInput2OverallStatusImage", GridPropertyType.Float, true),

		        new GridProperty("BINARY_INPUT_1", "BinaryInput1OverallStatusImage", GridPropertyType.Integer, true),
		        new GridProperty("BINARY_INPUT_2", "BinaryInput2OverallStatusImage", GridPropertyType.Integer, true),
		        new GridProperty("BINARY_INPUT_3", "BinaryInput3OverallStatusImage", GridPropertyType.Integer, false),
		        new GridProperty("BINARY_INPUT_4", "BinaryInput4OverallStatusImage", GridPropertyType.Integer, false),
		        new GridProperty("BINARY_INPUT_5", "BinaryInput5OverallStatusImage", GridPropertyType.Integer, false),
		        new GridProperty("BINARY_INPUT_6", "BinaryInput6OverallStatusImage", GridPropertyType.Integer, false),
		        new GridProperty("BINARY_INPUT_7", "BinaryInput7OverallStatusImage", GridPropertyType.Integer, true),
		        new GridProperty("BINARY_INPUT_8", "BinaryInput8OverallStatusImage", GridPropertyType.Integer, true),

		        new GridProperty("TEMP_INPUT_1", "TempInput1OverallStatusImage", GridPropertyType.Float, true),
		        new GridProperty("TEMP_INPUT_2", "TempInput2OverallStatusImage", GridPropertyType.Float, true),

		        new GridProperty("TEMP_INPUT_INT", "TempInputIntOverallStatusImage", GridPropertyType.Float, false),
		        new GridProperty("HUMIDITY_INPUT_INT", "HumidityInputIntOverallStatusImage", GridPropertyType.Float, false)
		    };

		    BuildGrid(gridMeasurement, gridProps);
		}

	    /// <summary>
	    /// Picks the number adapter for a row's Value cell. Any other value trips the contract
	    /// failure in BuildGrid.
	    /// </summary>
	    private enum GridPropertyType
        {
            Float,
            Integer
        }
        /// <summary>
        /// Describes one grid row: the row's data path, the optional root-relative status image
        /// path, the value type, and whether the row gets a visibility controller.
        /// </summary>
        private class GridProperty
        {
            public readonly string DataPath;
            public readonly string StatusPath;
            public readonly GridPropertyType DataObjectType;
            public readonly bool RowController;

            /// <summary>
            /// Leaves StatusPath null, so BuildGrid gives that row an empty overall cell instead of
            /// an image.
            /// </summary>
            public GridProperty(string dataPath, GridPropertyType dataObjectType) : this(dataPath, null, dataObjectType, false)
            {
            }
            public GridProperty(string dataPath, string statusPath, GridPropertyType dataObjectType, bool rowController)
            {
                this.DataPath = dataPath;
                this.StatusPath = statusPath;
                this.DataObjectType = dataObjectType;
                this.RowController = rowController;
            }
        }
		/// <summary>
		/// Columns are created before BeginInit and added once. Every row then configures all four
		/// cells before EndEdit, and grid-wide sizing is set before EndInit.
		/// </summary>
		private void BuildGrid(CodiaGrid grid, GridProperty[] rows)
		{
			// ------------------------------------------
			// columns
			// ------------------------------------------
			this.colLabel = new CodiaColumn("Port", TextCellAdapter.ColumnDataType);
			this.colLabel.DataPath = new DataPath("ValueTag");
			this.colLabel.DataPathValid = true;
			this.colLabel.WordWrap = false;
			this.colLabel.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

			this.colValueStatus = new CodiaColumn("Value", TextCellAdapter.ColumnDataType);
			this.colValueStatus.DataPath = new DataPath("Value");
			this.colValueStatus.DataPathValid = true;
			this.colValueStatus.WordWrap = false;
			this.colValueStatus.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

			this.colStatus = new CodiaColumn("Status", TextCellAdapter.ColumnDataType);
			this.colStatus.DataPath = new DataPath("Status");
			this.colStatus.DataPathValid = true;
			this.colStatus.Width = 200;
			this.colStatus.WordWrap = false;
			this.colStatus.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

			// The overall image column has no column-level DataPath, because each row sets its own
			// root-relative path.
			this.colOverall = new CodiaColumn(" ", ImageCellAdapter.ColumnDataType);
            this.colOverall.VerticalAlignment = Xceed.Grid.VerticalAlignment.Top;
			this.colOverall.DataPathValid = true;
			this.colOverall.Width = 20;
			this.colOverall.CanBeSorted = false;

			// ------------------------------------------
			// grid setup
			// ------------------------------------------
			grid.BeginInit();
			grid.AddColumns(this.colLabel, this.colValueStatus, this.colStatus, this.colOverall);

			foreach (var gridProperty in rows)
			{
				// The row path is relative to the grid's root provider. Port, Value and Status
				// then resolve beneath it, for example FREQ_INPUT_1.Value.
				var row = grid.AddNewRow();
				row.DataPath = new DataPath(gridProperty.DataPath);
				row.DataPathValid = true;

				// The port name cell shows the row's ValueTag through a localized string adapter.
				row[this.colLabel].CellAdapter = new TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.LocalizedStringAdapter(), false);
				// Float maps to DoubleAdapter and Integer maps to IntegerAdapter. Both are built
				// with true, unlike the port and status cells.
				if (gridProperty.DataObjectType == GridPropertyType.Integer)
				{
					row[this.colValueStatus].CellAdapter = new TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.IntegerAdapter(), true);
				}
				else if (gridProperty.DataObjectType == GridPropertyType.Float)
				{
					row[this.colValueStatus].CellAdapter = new TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), true);
				}
				else
				{
					// Reached only if GridPropertyType gains a member that has no branch here.
					DbC.Fail(this, "Unknown GridProperty type!");
				}
				row[this.colStatus].CellAdapter = new TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.EnumerationAdapter(), false);
			    // A null StatusPath still needs a cell adapter, so the else branch puts an empty
			    // adapter in the overall cell.
			    if (gridProperty.StatusPath != null)
			    {
			        row[this.colOverall].DataPath = new DataPath("^." + gridProperty.StatusPath); // ^ = Root Path of grid != grid path
			        row[this.colOverall].CellAdapter = new ImageCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.EnumerationAdapter());
			    }
			    else
			    {
			        row[this.colOverall].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.EmptyCellAdapter();
			    }

                // For FREQ_INPUT_1 the controller path becomes FREQ_INPUT_1 appended with Value.
                // The row's visibility then follows that value, starting hidden.
                if (gridProperty.RowController)
                {
                    row.RowController = new GridElementVisibilityController();
					// The controller resolves its path against gridMeasurement itself, not the
					// local grid parameter. The two are the same object only because the
					// constructor passes gridMeasurement.
					row.RowController.RootPathProvider = this.gridMeasurement;
                    row.RowController.DataPath = row.DataPath.Append(this.colValueStatus.DataPath);
					row.RowController.DataPathValid = true;
					row.RowController.DefaultVisibility = false;
                }

				// Commits the row only after all four cell adapters and the optional controller
				// are set.
				row.EndEdit();
			}

			grid.StatusColumnVisible = false;
			// The Port column fills whatever width is left after the fixed 200-pixel Status and
			// 20-pixel overall columns.
			grid.InnerGridControl.AutoSizeColumn = this.colLabel;
			grid.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.Fill;

			grid.EndInit();
		}

		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on the explicit dispose path and only if the
			// container exists. The base class is always disposed afterwards.
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.sectionMeasurement = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.gridMeasurement = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.parameterSectionBlockError = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.enumXdError = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
			this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
			this.parameterSectionBlockInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.labelModeBlockActual = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelModeBlockTarget = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.gridMeasurementContainer = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
			((System.ComponentModel.ISupportInitialize)(this.sectionMeasurement)).BeginInit();
			this.sectionMeasurement.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMeasurement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockError)).BeginInit();
			this.parameterSectionBlockError.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.enumXdError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).BeginInit();
			this.parameterSectionBlockInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelStRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridMeasurementContainer)).BeginInit();
			this.gridMeasurementContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionMeasurement
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionMeasurement, true);
			this.sectionMeasurement.AutoSize = true;
			this.sectionMeasurement.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionMeasurement.Controls.Add(this.gridMeasurementContainer);
			this.sectionMeasurement.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
			this.sectionMeasurement.DataPathValid = true;
			this.sectionMeasurement.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionMeasurement.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionMeasurement.HeaderCaption.Text = "Input Port Status";
			this.sectionMeasurement.Location = new System.Drawing.Point(0, 218);
			this.sectionMeasurement.Name = "sectionMeasurement";
			this.sectionMeasurement.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 8);
			this.sectionMeasurement.RootPathProvider = this;
			this.sectionMeasurement.Size = new System.Drawing.Size(656, 54);
			this.sectionMeasurement.TabIndex = 5;
			// 
			// gridMeasurement
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridMeasurement, true);
			this.gridMeasurement.AutoSize = true;
			this.gridMeasurement.DataPathValid = true;
			this.gridMeasurement.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridMeasurement.Location = new System.Drawing.Point(24, 0);
			this.gridMeasurement.Name = "gridMeasurement";
			this.gridMeasurement.RootPathProvider = this.sectionMeasurement;
			this.gridMeasurement.Size = new System.Drawing.Size(616, 17);
			this.gridMeasurement.TabIndex = 23;
			// 
			// parameterSectionBlockError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockError, true);
			this.parameterSectionBlockError.AutoSize = true;
			this.parameterSectionBlockError.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionBlockError.Controls.Add(this.enumXdError);
			this.parameterSectionBlockError.Controls.Add(this.labelBlockError);
			this.parameterSectionBlockError.DataPathValid = true;
			this.parameterSectionBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionBlockError.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionBlockError.HeaderCaption.Text = "Block Error";
			this.parameterSectionBlockError.Location = new System.Drawing.Point(0, 133);
			this.parameterSectionBlockError.Name = "parameterSectionBlockError";
			this.parameterSectionBlockError.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
			this.parameterSectionBlockError.RootPathProvider = this;
			this.parameterSectionBlockError.Size = new System.Drawing.Size(656, 85);
			this.parameterSectionBlockError.TabIndex = 4;
			// 
			// enumXdError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumXdError, true);
			this.enumXdError.AutoSize = true;
			this.enumXdError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters.XD_ERROR");
			this.enumXdError.DataPathValid = true;
			this.enumXdError.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumXdError.Location = new System.Drawing.Point(24, 45);
			this.enumXdError.Name = "enumXdError";
			this.enumXdError.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.enumXdError.RootPathProvider = this.parameterSectionBlockError;
			this.enumXdError.Size = new System.Drawing.Size(616, 24);
			this.enumXdError.TabIndex = 24;
			// 
			// labelBlockError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
			this.labelBlockError.AutoSize = true;
			this.labelBlockError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR");
			this.labelBlockError.DataPathValid = true;
			this.labelBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockError.LabelSettings.FixedText = "BLOCK_ERR";
			this.labelBlockError.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelBlockError.Location = new System.Drawing.Point(24, 21);
			this.labelBlockError.Name = "labelBlockError";
			this.labelBlockError.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.labelBlockError.RootPathProvider = this.parameterSectionBlockError;
			this.labelBlockError.Size = new System.Drawing.Size(616, 24);
			this.labelBlockError.TabIndex = 18;
			// 
			// parameterSectionBlockInfo
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockInfo, true);
			this.parameterSectionBlockInfo.AutoSize = true;
			this.parameterSectionBlockInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockActual);
			this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockTarget);
			this.parameterSectionBlockInfo.Controls.Add(this.labelStRev);
			this.parameterSectionBlockInfo.Controls.Add(this.labelBlockTag);
			this.parameterSectionBlockInfo.DataPathValid = true;
			this.parameterSectionBlockInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionBlockInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionBlockInfo.HeaderCaption.Text = "Block Information";
			this.parameterSectionBlockInfo.Location = new System.Drawing.Point(0, 0);
			this.parameterSectionBlockInfo.Name = "parameterSectionBlockInfo";
			this.parameterSectionBlockInfo.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
			this.parameterSectionBlockInfo.RootPathProvider = this;
			this.parameterSectionBlockInfo.Size = new System.Drawing.Size(656, 133);
			this.parameterSectionBlockInfo.TabIndex = 3;
			// 
			// labelModeBlockActual
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockActual, true);
			this.labelModeBlockActual.AutoSize = true;
			this.labelModeBlockActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.ACTUAL");
			this.labelModeBlockActual.DataPathValid = true;
			this.labelModeBlockActual.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Short;
			this.labelModeBlockActual.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelModeBlockActual.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelModeBlockActual.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
			this.labelModeBlockActual.Location = new System.Drawing.Point(24, 93);
			this.labelModeBlockActual.Name = "labelModeBlockActual";
			this.labelModeBlockActual.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.labelModeBlockActual.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelModeBlockActual.Size = new System.Drawing.Size(616, 24);
			this.labelModeBlockActual.TabIndex = 9;
			this.labelModeBlockActual.Visible = false;
			// 
			// labelModeBlockTarget
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockTarget, true);
			this.labelModeBlockTarget.AutoSize = true;
			this.labelModeBlockTarget.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
			this.labelModeBlockTarget.DataPathValid = true;
			this.labelModeBlockTarget.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Short;
			this.labelModeBlockTarget.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelModeBlockTarget.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelModeBlockTarget.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
			this.labelModeBlockTarget.Location = new System.Drawing.Point(24, 69);
			this.labelModeBlockTarget.Name = "labelModeBlockTarget";
			this.labelModeBlockTarget.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.labelModeBlockTarget.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelModeBlockTarget.Size = new System.Drawing.Size(616, 24);
			this.labelModeBlockTarget.TabIndex = 10;
			this.labelModeBlockTarget.Visible = false;
			// 
			// labelStRev
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelStRev, true);
			this.labelStRev.AutoSize = true;
			this.labelStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
			this.labelStRev.DataPathValid = true;
			this.labelStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Int;
			this.labelStRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelStRev.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
			this.labelStRev.Location = new System.Drawing.Point(24, 45);
			this.labelStRev.Name = "labelStRev";
			this.labelStRev.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.labelStRev.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelStRev.Size = new System.Drawing.Size(616, 24);
			this.labelStRev.TabIndex = 12;
			this.labelStRev.Visible = false;
			// 
			// labelBlockTag
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockTag, true);
			this.labelBlockTag.AutoSize = true;
			this.labelBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
			this.labelBlockTag.DataPathValid = true;
			this.labelBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockTag.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelBlockTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
			this.labelBlockTag.Location = new System.Drawing.Point(24, 21);
			this.labelBlockTag.Name = "labelBlockTag";
			this.labelBlockTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.labelBlockTag.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelBlockTag.Size = new System.Drawing.Size(616, 24);
			this.labelBlockTag.TabIndex = 7;
			this.labelBlockTag.Visible = false;
			// 
			// gridMeasurementContainer
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridMeasurementContainer, true);
			this.gridMeasurementContainer.AutoSize = true;
			this.gridMeasurementContainer.Controls.Add(this.gridMeasurement);
			this.gridMeasurementContainer.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridMeasurementContainer.LabelSettings.Visible = false;
			this.gridMeasurementContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.gridMeasurementContainer.Location = new System.Drawing.Point(0, 21);
			this.gridMeasurementContainer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gridMeasurementContainer.Name = "gridMeasurementContainer";
			this.gridMeasurementContainer.ResourceManagerProvider = this;
			this.gridMeasurementContainer.Size = new System.Drawing.Size(640, 17);
			this.gridMeasurementContainer.TabIndex = 24;
			// 
			// DetailsIOTB
			// 
			this.Controls.Add(this.sectionMeasurement);
			this.Controls.Add(this.parameterSectionBlockError);
			this.Controls.Add(this.parameterSectionBlockInfo);
			this.Name = "DetailsIOTB";
			this.Size = new System.Drawing.Size(656, 328);
			((System.ComponentModel.ISupportInitialize)(this.sectionMeasurement)).EndInit();
			this.sectionMeasurement.ResumeLayout(false);
			this.sectionMeasurement.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMeasurement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockError)).EndInit();
			this.parameterSectionBlockError.ResumeLayout(false);
			this.parameterSectionBlockError.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.enumXdError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).EndInit();
			this.parameterSectionBlockInfo.ResumeLayout(false);
			this.parameterSectionBlockInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelStRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridMeasurementContainer)).EndInit();
			this.gridMeasurementContainer.ResumeLayout(false);
			this.gridMeasurementContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
	}
}

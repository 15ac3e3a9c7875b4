/*
 * Shows a field-diagnostic section holding a grid with two columns: a condition text column and a
 * narrow status image column. Nothing is built until OnInitialize runs. It first calls BuildGrid
 * to create the columns and a fixed set of rows, then sets the localized section header and column
 * titles on those columns. Each row is bound to one indexed FDCondition entry, and its status cell
 * is bound to a named status value given by BuildGrid.
 */
using System.Windows.Forms;
using System.ComponentModel;

using PrireLin.Components.GUI;
using PrireLin.Components.GUI.NativeControls;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFen.Controls.AlvatecPort
{
	public class AlvatecPortFdConditionContainer : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		private bool _readonly = false;


		/// <summary>
		/// Both column fields are null until BuildGrid runs from OnInitialize. AddRow and the title
		/// assignments in OnInitialize read them, so those must run after the grid is built.
		/// </summary>
		private CodiaColumn _colCondition;
		private CodiaColumn _colStatus;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionFieldDiagnostic;
		private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFieldDiagnostic;
		private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate gridFieldDiagnosticContainer;
		private System.ComponentModel.IContainer components = null;



		/// <summary>
		/// Holds the flag only: no other member shown reads _readonly.
		/// </summary>
		[Category("Codia Settings")]
		public bool Readonly
		{
			set {
				_readonly = value;
			}
			get {
				return _readonly;
			}
		}
		public AlvatecPortFdConditionContainer()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only on an explicit dispose, not from a finalizer, and
			// the base class is always given its turn afterwards.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sectionFieldDiagnostic = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.gridFieldDiagnostic = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
			this.gridFieldDiagnosticContainer = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
			((System.ComponentModel.ISupportInitialize)(this.sectionFieldDiagnostic)).BeginInit();
			this.sectionFieldDiagnostic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFieldDiagnostic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFieldDiagnosticContainer)).BeginInit();
			this.gridFieldDiagnosticContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionFieldDiagnostic
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFieldDiagnostic, true);
			this.sectionFieldDiagnostic.AutoSize = true;
			this.sectionFieldDiagnostic.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.sectionFieldDiagnostic.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.gridFieldDiagnosticContainer});
			this.sectionFieldDiagnostic.DataPathValid = true;
			this.sectionFieldDiagnostic.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionFieldDiagnostic.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionFieldDiagnostic.Location = new System.Drawing.Point(0, 0);
			this.sectionFieldDiagnostic.Name = "sectionFieldDiagnostic";
			this.sectionFieldDiagnostic.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 8);
			this.sectionFieldDiagnostic.RootPathProvider = this;
			this.sectionFieldDiagnostic.Size = new System.Drawing.Size(800, 43);
			this.sectionFieldDiagnostic.TabIndex = 4;
			// 
			// gridFieldDiagnostic
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFieldDiagnostic, true);
			this.gridFieldDiagnostic.AutoSize = true;
			this.gridFieldDiagnostic.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridFieldDiagnostic.Location = new System.Drawing.Point(24, 0);
			this.gridFieldDiagnostic.Name = "gridFieldDiagnostic";
			this.gridFieldDiagnostic.RootPathProvider = this.sectionFieldDiagnostic;
			this.gridFieldDiagnostic.Size = new System.Drawing.Size(760, 17);
			this.gridFieldDiagnostic.TabIndex = 27;
			// 
			// gridFieldDiagnosticContainer
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFieldDiagnosticContainer, true);
			this.gridFieldDiagnosticContainer.AutoSize = true;
			this.gridFieldDiagnosticContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.gridFieldDiagnostic});
			this.gridFieldDiagnosticContainer.Dock = System.Windows.Forms.DockStyle.Top;
			((PrireLin.Components.GUI.NativeControls.LabelOptions)(this.gridFieldDiagnosticContainer.LabelSettings)).Visible = false;
			this.gridFieldDiagnosticContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.gridFieldDiagnosticContainer.Location = new System.Drawing.Point(0, 10);
			this.gridFieldDiagnosticContainer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gridFieldDiagnosticContainer.Name = "gridFieldDiagnosticContainer";
			this.gridFieldDiagnosticContainer.ResourceManagerProvider = this;
			this.gridFieldDiagnosticContainer.Size = new System.Drawing.Size(784, 17);
			this.gridFieldDiagnosticContainer.TabIndex = 28;
			// 
			// AlvatecPortFdConditionContainer
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.sectionFieldDiagnostic});
			this.Name = "AlvatecPortFdConditionContainer";
			this.Size = new System.Drawing.Size(800, 160);
			((System.ComponentModel.ISupportInitialize)(this.sectionFieldDiagnostic)).EndInit();
			this.sectionFieldDiagnostic.ResumeLayout(false);
			this.sectionFieldDiagnostic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFieldDiagnostic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFieldDiagnosticContainer)).EndInit();
			this.gridFieldDiagnosticContainer.ResumeLayout(false);
			this.gridFieldDiagnosticContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		protected override void OnInitialize()
		{
			// BuildGrid must come before the title lookups below because it creates _colCondition
			// and _colStatus. Setting titles first would dereference null fields.
			base.OnInitialize ();
			BuildGrid();
			// Each lookup passes a resource set, a key, an identifier, a fallback text and a
			// description, with an empty argument array since the texts have no placeholders.
			this.sectionFieldDiagnostic.HeaderCaption.Text = this.ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "ResourceBlock.Section.FieldDiagnostic", "9bd14dfd-e092-4c1d-9a5f-d4d3b32834cb", "Field Diagnostic", "Alvatec Port: Section header Field Diagnostic", new object[ 0 ] );
			this._colCondition.Title = this.ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "ResourceBlock.FDGrid.Column.Condition.Title", "b0452beb-f5aa-4aab-894c-bc287e25dd0b", "Condition", "Alvatec Port: Title of the column 'condition' in the Field Diagnostic Grid", new object[ 0 ] );
			this._colStatus.Title = this.ResourceManager.GetString( "Briririx.ZenraFen.Controls.Strings", "ResourceBlock.FDGrid.Column.Status.Title", "826fcd0c-df46-4ed8-936b-a2d2db7be7e5", "", "Alvatec Port: Title of the column 'Status' in the Field Diagnostic Grid", new object[ 0 ] );
		}

		private void BuildGrid()
		{
			// Initialize grid
			this.gridFieldDiagnostic.BeginInit();

			// create columns
			_colCondition = new CodiaColumn("Condition", TextCellAdapter.ColumnDataType);
			// The condition column binds to "Condition" and is read-only. AddRow sets no path on
			// this cell, so it uses the column's path.
			_colCondition.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Condition");
			_colCondition.DataPathValid = true;
			_colCondition.ReadOnly = true;

			// The status column is image based, fixed at 50 pixels and has no column-level
			// DataPath. AddRow gives each row's status cell its own path instead.
			_colStatus = new CodiaColumn("Status", ImageCellAdapter.ColumnDataType);
			_colStatus.DataPathValid = true;
			_colStatus.Title = "";
			_colStatus.Width = 50;
			_colStatus.ReadOnly = true;
			this.gridFieldDiagnostic.AddColumns(_colCondition, _colStatus);
			
			this.gridFieldDiagnostic.DataPathValid = true;

			// The condition column takes whatever width remains beside the 50-pixel status column.
			this.gridFieldDiagnostic.InnerGridControl.AutoSizeColumn = _colCondition;
			this.gridFieldDiagnostic.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.MaxAvailable;
			
			// Five rows are added for condition indices 0, 6, 7, 8 and 9. Indices 7 and 9 both
			// read MAINT_STATUS.
			AddRow(0,"CHECK_STATUS");
			AddRow(6,"OOS_STATUS");
			AddRow(7,"MAINT_STATUS");
			AddRow(8,"FAIL_STATUS");
			AddRow(9,"MAINT_STATUS");
			
			// Closes the BeginInit at the top of this method, so every column and row change here
			// falls between the two calls.
			this.gridFieldDiagnostic.EndInit();
		}
		/// <summary>
		/// For example, AddRow(6, "OOS_STATUS") binds the row to "FDCondition[6]" and its status
		/// cell to "OOS_STATUS". It indexes the row by the column fields, so the columns must
		/// already be added.
		/// </summary>
		private void AddRow(int cond,string stat)
		{
			CodiaRow row = gridFieldDiagnostic.AddNewRow();
			row.DataPath = new DataPath("FDCondition["+cond+"]");
			row.DataPathValid = true;

			// The condition cell renders its value as text through a flags enumeration adapter,
			// while the status cell turns its enumeration value into an image.
			row[_colCondition].CellAdapter = new TextCellAdapter( new FlagsEnumerationAdapter(), false );
			row[_colStatus].DataPath = new DataPath(stat);
			row[_colStatus].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());

			// Finishes the edit on the row obtained from AddNewRow.
			row.EndEdit();
		}
	}
}

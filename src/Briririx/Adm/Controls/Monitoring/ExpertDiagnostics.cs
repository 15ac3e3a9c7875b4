/*
 * Shows diagnosis results in an upper grid and, for the selected result, its causes and actions in
 * a lower grid grouped under the phenomenon. Updates arrive through ObserverValueChanged, which
 * merges the incoming list into the existing rows by identifier, quality and phenomenon, then
 * restores the selection or refreshes the details. Each row's Tag holds its result object, and the
 * details grid's Tag holds the result it was last built from, so unchanged selections are not
 * rebuilt. The control is display-only: Value returns null and rejects writes.
 */
using System;
using System.Drawing;
using System.Collections;
using PrireLin.Components.GUI.Xceed.Grid;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.BasicDataTypes;
using Xceed.Grid;
using PrireLin.Components.GUI.Xceed;

namespace Briririx.Adm.Controls.Monitoring
{
	public partial class ExpertDiagnostics : PrireLin.Frameworks.GUIBase.BaseControls.ParameterControlBase
	{
		#region Constructors
		public ExpertDiagnostics()
		{
			// The license key is assigned before InitializeComponent, which creates the grid
			// controls.
			Xceed.Grid.Licenser.LicenseKey = Licenses.GetLicense ( typeof ( Xceed.Grid.Licenser ) );
			InitializeComponent();

			// The newest messages sort first, and the title column takes whatever width the other
			// columns leave.
			dataRowTemplate1.AutoHeightMode = Xceed.Grid.AutoHeightMode.Height;
			dataRowTemplate2.AutoHeightMode = Xceed.Grid.AutoHeightMode.Height;
			columnQuality.CellViewerManager = new GrayscaleImageViewer();
			columnMsgDate.SortDirection = Xceed.Grid.SortDirection.Descending;
			gridDiagnosticMessages.AutoSizeColumn = columnMsgTitle;
			gridDiagnosticMessages.AutoSizeColumnMode = ColumnAutoSizeMode.AllColumnsExceptAutoSizeColumn;

			// The backing fields' defaults of true are pushed onto the designer-created panel and
			// column.
			panelDiagnosticMessageDetailsBorder.Visible = _messageDetailsVisible;
			columnMsgDate.Visible = _columnMsgDateVisible;
		}
		#endregion

		#region MessageDetailsVisible
		/// <summary>
		/// Mirrors the details panel's visibility; the setter writes the field and the panel in one
		/// chained assignment.
		/// </summary>
		private bool _messageDetailsVisible = true;

		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Category("Codia Appearance")]
		public bool MessageDetailsVisible
		{
			get { return _messageDetailsVisible; }
			set { _messageDetailsVisible = panelDiagnosticMessageDetailsBorder.Visible = value; }
		}
		#endregion


		#region TimestampVisible
		/// <summary>
		/// Mirrors the date column's visibility, kept in step the same way as the details panel.
		/// </summary>
		private bool _columnMsgDateVisible = true;

		/// <summary>
		/// Show/Hide the column showing the timestamp of the diagnostic messages.
		/// </summary>
		[System.ComponentModel.Category("Codia Appearance")]
		[System.ComponentModel.DefaultValue(true)]
		public bool TimestampVisible
		{
			get { return _columnMsgDateVisible; }
			set { _columnMsgDateVisible = columnMsgDate.Visible = value; }
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Replaces the designer's column titles with strings from the resource manager once base
		/// initialization has run.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// fill strings
			columnMsgNumber.Title = resourceManager.GetString( "Monitoring.Strings", "ExpertDiagnostics.MsgNumber.Title", "da53e7b5-bca6-41fc-8272-301b3f704965", "Identifier", "Title of the Number column" );
			columnMsgDate.Title = resourceManager.GetString( "Monitoring.Strings", "ExpertDiagnostics.MsgDate.Title", "93cbd133-1b7a-4f44-91e0-88b6051ca21f", "Date", "Title of the MsgDate column" );
			columnMsgTitle.Title = resourceManager.GetString( "Monitoring.Strings", "ExpertDiagnostics.MsgTitle.Title", "b6c30688-cbb2-45cc-b27d-0c84202a916d", "Description", "Title of the MsgTitle column" );
			columnQuality.Title = resourceManager.GetString( "Monitoring.Strings", "ExpertDiagnostics.Quality.Title", "c7fba680-5e31-4ece-93b5-6dcfc40b70d4", "Quality", "Title of the Quality column" );
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			// Rebuilt on every font change, so the group header stays a bold copy of the control's
			// current font.
			groupManagerPhenomenon.Font = new Font ( Font, Font.Style | System.Drawing.FontStyle.Bold );
		}
		#endregion

		#region Parameter Control
		protected override PrireLin.Frameworks.GUIBase.BaseControls.CaptionLabelOptions DefaultLabelSettings
		{
			get
			{
				PrireLin.Frameworks.GUIBase.BaseControls.CaptionLabelOptions options = base.DefaultLabelSettings;
				// The caption label is hidden for this control.
				options.Visible = false;
				return options;
			}
		}

		public override object Value
		{
			get
			{
				return null;
			}
			set
			{
				// The content comes only from observer updates, so any write throws
				// InvalidOperationException.
				throw new InvalidOperationException ( "Setting value is not allowed!" );
			}
		}

		protected override System.Windows.Forms.Control GetEditControl()
		{
			return gridDiagnosticMessageDetails;
		}

		protected override PrireLin.Frameworks.GUIBase.AggregationClasses.ParameterControlType GetEditControlType()
		{
			return ParameterControlType.NonsensicalType;
		}

		protected override void AddObserver( PrireLin.Frameworks.GUIBase.Observer parameterObserver )
		{
			// Only removes these three subscriptions from the observer it is given; it adds none
			// and does not call the base.
			parameterObserver.RemoveSubscription( (int) CommunicationParameter.SampleFrequency );
			parameterObserver.RemoveSubscription( (int) CommunicationParameter.GsmInterval );
			parameterObserver.RemoveSubscription( (int) CommunicationParameter.CurrentImageTimestamp );
		}

		protected override void ObserverValueChanged(BaseSubscriptionService.SubscriptionData updateEvent, out bool validationParamaterChanged)
		{
			validationParamaterChanged = false;

			// Events for any other parameter are ignored, and validationParamaterChanged stays
			// false.
			if ( updateEvent.ClientReference == (int) EventParameter.DiagnosticMessages )
			{
				if ( ! ( updateEvent.Value is GenericListValue<DiagnosisAnalysisResult> ) )
				{
					DbC.Fail ( this, "updateEvent has a wrong DataType for this type of control!" );
				}

				// Collects every row that survives this update: matched existing rows and newly
				// added ones.
				ArrayList reusedRows = new ArrayList();

				// Store current selected Row
				Row currentRow = gridDiagnosticMessages.CurrentRow;

				// The selection handler is detached and the grid held in BeginInit so adds and
				// removals don't rebuild the details mid-merge.
				gridDiagnosticMessages.CurrentRowChanged -= new EventHandler ( GridDiagnosticMessagesCurrentRowChanged );
				gridDiagnosticMessages.BeginInit();

				// Example: rows A(id 1) and B(id 2) with incoming [A', C] gives A updated in
				// place, C added, B removed. A quality change breaks the match, so the old row is
				// replaced by a new one. Two incoming results with the same key both land on the
				// first matching row, which ends up showing the later one.
				foreach ( DiagnosisAnalysisResult svimb in ( updateEvent.Value as GenericListValue<DiagnosisAnalysisResult> ).Value )
				{
					bool matchingRowFound = false;
					foreach ( DataRow dataRow in gridDiagnosticMessages.DataRows )
					{
						DiagnosisAnalysisResult svim = dataRow.Tag as DiagnosisAnalysisResult;
						if ( svim.ResultIdentifier == svimb.ResultIdentifier && svim.Quality == svimb.Quality && svim.Phenomenon.Equals ( svimb.Phenomenon ) )
						{
							UpdateRow ( dataRow, svimb );
							reusedRows.Add ( dataRow );
							matchingRowFound = true;
							break;
						}
					}

					if ( matchingRowFound == false )
					{
						reusedRows.Add ( AddNewRow ( svimb ) );
					}
				}

				// remove outdated rows
				for ( int i = gridDiagnosticMessages.DataRows.Count - 1; i >= 0; i-- )
				{
					// Walking from the last index down lets Remove run without shifting rows not
					// yet visited.
					DataRow dataRow = gridDiagnosticMessages.DataRows[i];
					if ( !reusedRows.Contains ( dataRow ) )
					{
						dataRow.Remove();
						if ( dataRow == currentRow )
						{
							// A removed selection is forgotten so it is not restored onto a
							// detached row.
							currentRow = null;
						}
					}
				}

				gridDiagnosticMessages.EndInit();
				gridDiagnosticMessages.CurrentRowChanged += new EventHandler ( GridDiagnosticMessagesCurrentRowChanged );

				if ( currentRow != null )
				{
					// Both the current row and the selection list are set so the highlight matches
					// the restored row.
					gridDiagnosticMessages.CurrentRow = currentRow;
					// Required because the grid has SelectionMode = SelectionMode.One
					gridDiagnosticMessages.SelectedRows.Clear();
					gridDiagnosticMessages.SelectedRows.Add ( currentRow );
				}
				else
				{
					// Otherwise the handler is called directly so the details follow the grid's
					// current row now, clearing when there is none.
					GridDiagnosticMessagesCurrentRowChanged ( this, EventArgs.Empty );
				}
			}
		}

		private DataRow AddNewRow ( DiagnosisAnalysisResult data )
		{
			// AddNew leaves the row in edit mode, which UpdateRow detects and ends.
			DataRow result = gridDiagnosticMessages.DataRows.AddNew();
			UpdateRow ( result, data );
			return result;
		}

		private void UpdateRow(DataRow row, DiagnosisAnalysisResult data)
		{
 			// Begins an edit only when none is open, fills the four cells (localized quality
 			// image, local time, localized phenomenon text), then ends the edit.
 			if(((Xceed.Grid.CellRow) (row)).IsBeingEdited == false)
			{
 				((Xceed.Grid.CellRow) (row)).BeginEdit(); 
			}

			((Xceed.Grid.CellRow) (row)).Cells[columnMsgNumber.Index].Value = data.ResultIdentifier; 
			((Xceed.Grid.CellRow) (row)).Cells[columnQuality.Index].Value = resourceManager.GetImage(SnapshotResourceReader.GetLocalizedImage( data.Quality, SnapshotResourceReader.ImageSize.Small));
			((Xceed.Grid.CellRow) (row)).Cells[columnMsgDate.Index].Value = data.Timestamp.ToLocalTime();
			((Xceed.Grid.CellRow) (row)).Cells[columnMsgTitle.Index].Value = resourceManager.GetString(data.Phenomenon); 

			// Outdated results are drawn in gray text.
			if(data.IsOutdated)
			{ 
				row.ForeColor = SystemColors.GrayText; 
			}
			else
			{
				row.ForeColor = SystemColors.ControlText;
			}
			// The Tag is what later merges compare and what the selection handler reads.
			row.Tag = data; 
			((Xceed.Grid.CellRow) (row)).EndEdit(); 
		}

		
		private void GridDiagnosticMessagesCurrentRowChanged(object sender, EventArgs e)
		{
			// No current row, or a non-data row, empties the details and forgets the shown result.
			if(gridDiagnosticMessages.CurrentRow == null || !(gridDiagnosticMessages.CurrentRow is DataRow))
			{
				gridDiagnosticMessageDetails.DataRows.Clear();
				gridDiagnosticMessageDetails.Tag = null;
				return;
			}
			
			DiagnosisAnalysisResult result = gridDiagnosticMessages.CurrentRow.Tag as DiagnosisAnalysisResult;
			DiagnosisAnalysisResult details = gridDiagnosticMessageDetails.Tag as DiagnosisAnalysisResult;

			// The details are rebuilt only when the key differs, so a result updated in place
			// under the same key keeps the details built earlier.
			if ( details == null ||
				 result.ResultIdentifier != details.ResultIdentifier ||
				 result.Quality != details.Quality ||
				 ! result.Phenomenon.Equals ( details.Phenomenon ) )
			{
				gridDiagnosticMessageDetails.BeginInit();
				gridDiagnosticMessageDetails.DataRows.Clear();
			
				// One row per cause, with Actions read at the same index, so Actions needs at
				// least Causes.Length entries. The repeated phenomenon feeds the hidden grouping
				// column, so all rows fall under one group header.
				for(int i=0; i<result.Causes.Length;i++)
				{
					DataRow dr = gridDiagnosticMessageDetails.DataRows.AddNew();
					dr.Cells [ columnPhenomenon.Index ].Value = resourceManager.GetString ( result.Phenomenon );
					dr.Cells [ columnCause.Index ].Value = resourceManager.GetString ( result.Causes[i] );
					dr.Cells [ columnAction.Index ].Value = resourceManager.GetString ( result.Actions[i] );
					dr.EndEdit();
				}

				// Stored after filling, so the next call can compare against it.
				gridDiagnosticMessageDetails.Tag = result;
				gridDiagnosticMessageDetails.EndInit();
			}
		}

		#endregion

		private void GridDiagnosticMessageDetailsLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Usable width is the client width minus group margin and scrollbar. Example: 400 - 20
			// - 17 = 363 gives Cause 181 and Action 182. Each keeps at least 50, so below 100
			// usable pixels the columns overflow.
			columnCause.Width = Math.Max ( 50, ( gridDiagnosticMessageDetails.ClientRectangle.Width - groupPhenomenon.SideMargin.Width - gridDiagnosticMessageDetails.GetVerticalScrollBarWidth() ) /2 );
			columnAction.Width = Math.Max ( 50, gridDiagnosticMessageDetails.ClientRectangle.Width - groupPhenomenon.SideMargin.Width - gridDiagnosticMessageDetails.GetVerticalScrollBarWidth() - columnCause.Width);
		}
	}
}

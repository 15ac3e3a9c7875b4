/*
 * Names every reporting toolbar tool. Values run from zero in declared order, so Open is 0 and
 * NavigateLastPage is 23, and reordering members changes their numbers.
 */
namespace Briririx.Adm.Controls.Reporting
{
	#region Enums

	/// <summary>
	/// Identifies the important tools.
	/// </summary>
	public enum ToolType
	{
		Open,

		Save,

		SaveAll,

		Delete,

		DeleteAll,

		Print,

		Export,

		ExportToExcel,

		EditDescription,

		CloseTab,

		SettingsMenu,

		PaperKindMenu,

		ReportTemplateMenu,

		ZoomText,

		ZoomIn,

		ZoomOut,

		ZoomFitHorz,

		ZoomFitVert,

		Zoom100Percent,

		NavigateText,

		NavigateFirstPage,

		NavigatePreviousPage,

		NavigateNextPage,

		NavigateLastPage
	}

	#endregion
}

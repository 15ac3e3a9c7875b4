using System;

namespace Briririx.Adm.Controls.Reporting
{
	/// <summary>
	/// Interface for ToolbarController which is managing the reporting toolbar. This ensures IndependentDockedContainer compatibility.
	/// </summary>
	public interface IReportViewerToolbar
	{
		/// <summary>
		/// Fired when the Open button was clicked.
		/// </summary>
		event System.EventHandler Open;

		/// <summary>
		/// Fired when the Save button was clicked.
		/// </summary>
		event System.EventHandler Save;

		/// <summary>
		/// Fired when the Save All button was clicked.
		/// </summary>
		event System.EventHandler SaveAll;

		/// <summary>
		/// Fired when the Delete button was clicked.
		/// </summary>
		event System.EventHandler Delete;

		/// <summary>
		/// Fired when the Delete All button was clicked.
		/// </summary>
		event System.EventHandler DeleteAll;

		/// <summary>
		/// Fired when the Close Tab button was clicked.
		/// </summary>
		event System.EventHandler CloseTab;

		/// <summary>
		/// Fired when the Export button was clicked.
		/// </summary>
		event System.EventHandler Export;

		/// <summary>
		/// Fired when the Edit Description button was clicked.
		/// </summary>
		event System.EventHandler EditDescription;

		/// <summary>
		/// Fired when the Print button was clicked.
		/// </summary>
		event System.EventHandler Print;

		/// <summary>
		/// Fired when the Export To Excel button was clicked.
		/// </summary>
		event System.EventHandler ExportToExcel;

		/// <summary>
		/// Fired when a Zoom button was clicked.
		/// </summary>
		event System.EventHandler<ZoomEventArgs> Zoom;

		/// <summary>
		/// Fired when a Navigate button was clicked.
		/// </summary>
		event System.EventHandler<NavigateEventArgs> Navigate;

		/// <summary>
		/// Fired when a selection from the Paper Kind list was made.
		/// </summary>
		event System.EventHandler<OptionListChangedEventArgs> PaperKindChanged;

		/// <summary>
		/// Fired when a selection from the Report Template list was made.
		/// </summary>
		event System.EventHandler<OptionListChangedEventArgs> ReportTemplateChanged;

		/// <summary>
		/// The paper kind currently selected.
		/// </summary>
		object CurrentPaperKind { get; }

		/// <summary>
		/// The report template currently selected.
		/// </summary>
		object CurrentReportTemplate { get; }

		/// <summary>
		/// Initializes the toolbar with the given properties.
		/// </summary>
		void Initialize(System.Collections.Generic.IList<ToolbuttonProperties> properties);

		/// <summary>Updates the availability of the file management buttons.</summary>
		void UpdateFileManagementButtons(bool openEnabled, bool saveEnabled, bool saveAllEnabled, bool deleteEnabled, bool deleteAllEnabled);

		/// <summary>Updates the availability of the print and export buttons.</summary>
		void UpdateAddtionalButtons(bool printEnabled, bool exportToExcelEnabled);

		/// <summary>Updates the availability of settings buttons.</summary>
		void UpdateSettingsButtons(bool paperKindEnabled, bool reportTemplateEnabled);

		/// <summary>Updates the availability of zoom buttons.</summary>
		void UpdateZoomButtons(double zoomLevel);

		/// <summary>Updates the availability of zoom buttons.</summary>
		void UpdateZoomButtons(double zoomLevel, bool zoomInEnabled, bool zoomOutEnabled, bool zoomFitVertEnabled, bool zoomFitHorzEnabled, bool zoomFit100PercEnabled);

		/// <summary>Updates the availability of navigate buttons.</summary>
		void UpdateNavigateButtons(int currentPage, int pageCount, bool backwardEnabled, bool forwardEnabled);

		/// <summary>Updates the existing items of the_ReportTemplate menu with the provided one.</summary>
		void UpdateReportTemplateMenu(object selectedMenuItem);

		/// <summary>Updates the existing items of the_ReportTemplate menu with the provided one.</summary>
		void UpdateReportTemplateMenu(System.Collections.IEnumerable menuItems, object selectedMenuItem);

		/// <summary>Updates the existing items of the_PaperKind menu with the provided one.</summary>
		void UpdatePaperKindMenu(object selectedMenuItem);

		/// <summary>Updates the existing items of the_PaperKind menu with the provided one.</summary>
		void UpdatePaperKindMenu(System.Collections.IEnumerable menuItems, object selectedMenuItem);
	}
}

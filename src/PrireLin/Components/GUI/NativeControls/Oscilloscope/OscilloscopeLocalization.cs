/*
 * Holds the texts an oscilloscope shows as plain settable strings: panel captions, labels of the
 * info panel, toolbutton tooltips and menu item texts. Every property starts as null, and nothing
 * here checks, fills or formats a text, so whoever creates the object must set each text it wants
 * shown.
 */
namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Texts an oscilloscope shows; without one (null) images carry no texts of their own.
    /// </summary>
    public class OscilloscopeLocalization
    {
        /// <summary>
        /// Captions of the overview panel and the info panel.
        /// </summary>
        public string OverviewPanelCaption { get; set; }

        public string InfoPanelCaption { get; set; }

        /// <summary>
        /// Labels of the info panel's rows; the notes row also has a text for when there are no
        /// notes.
        /// </summary>
        public string InfoPanelSamplingRateLabel { get; set; }

        public string InfoPanelRecordDateLabel { get; set; }

        public string InfoPanelRecordLengthLabel { get; set; }

        public string InfoPanelTriggerPointLabel { get; set; }

        public string InfoPanelTriggerEventLabel { get; set; }

        public string InfoPanelNotesLabel { get; set; }

        public string InfoPanelNotesEmptyText { get; set; }

        public string InfoPanelCursorPositionLabel { get; set; }

        public string InfoPanelHorzMeasurementLabel { get; set; }

        public string InfoPanelVertMeasurementLabel { get; set; }

        public string InfoPanelSelectionLabel { get; set; }

        public string InfoPanelMarkerPositionLabel { get; set; }

        /// <summary>
        /// Tooltips of the toolbuttons, one for each button.
        /// </summary>
        public string ToolbuttonInfoVisibilityTooltip { get; set; }

        public string ToolbuttonAnalysisTooltip { get; set; }

        public string ToolbuttonZoomInTooltip { get; set; }

        public string ToolbuttonZoomOutTooltip { get; set; }

        public string ToolbuttonZoom1to1Tooltip { get; set; }

        public string ToolbuttonSelectNoneTooltip { get; set; }

        public string ToolbuttonSelectAreaTooltip { get; set; }

        public string ToolbuttonSelectPointTooltip { get; set; }

        public string ToolbuttonHorzMeasurementTooltip { get; set; }

        public string ToolbuttonVertMeasurementTooltip { get; set; }

        /// <summary>
        /// Texts of the menu items that show or hide all analysis layers together.
        /// </summary>
        public string MenuitemShowAllAnalysisLayersText { get; set; }

        public string MenuitemHideAllAnalysisLayersText { get; set; }
    }
}

/*
 * Supplies the data and images for snapshot reports. The constructor parses the logging XML into a
 * reader, builds limits and an analysis from that reader, and exposes the segment of each; the
 * template lists are fixed. The image methods share one oscilloscope image creator. Each method
 * loads one of a device's scope records into it, sets the zoom and the visible analysis layers,
 * and renders a bitmap at 300 dpi. The creator keeps state between calls, so every image method
 * reloads its data before rendering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Reports;
using Briririx.DataTypes.Snapshot;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using System.Xml;

namespace Briririx.Services.Snapshot
{
    public class SnapshotReportArgs : SnapshotReportArgsBase
    {
        /// <summary>
        /// Resolution used both for the printing theme and to turn inch sizes into pixels in
        /// CreateOsciImage.
        /// </summary>
        private const int OsciImageDpi = 300;

        public readonly SnapshotReader Snapshot;
        public readonly SnapshotReaderSegment Segment;

        public readonly SnapshotAnalysisLimits Limits;
        public readonly SnapshotAnalysis Analysis;
        public readonly SnapshotAnalysisSegment SegmentAnalysis;

        private readonly OscilloscopeTheme _osciTheme = OscilloscopeTheme.DefaultPrintingTheme(OsciImageDpi, OsciImageDpi);
        private readonly OscilloscopeImageCreator _osciImageCreator;

        public SnapshotReportArgs(IResourceManager resourceManager, string xmlDmaLoggingRoot)
            : base(resourceManager)
        {
            Snapshot = new SnapshotReader(xmlDmaLoggingRoot);
            Limits = new SnapshotAnalysisLimits(Snapshot);
            Analysis = new SnapshotAnalysis(Snapshot);

            Segment = Snapshot.Segment;
            SegmentAnalysis = Analysis.Segment;

            // Casting null to OscilloscopeLocalization makes the call use the constructor overload
            // that takes that type.
            _osciImageCreator = new OscilloscopeImageCreator(_osciTheme, (OscilloscopeLocalization)null);
        }

        /// <summary>
        /// Both template lists come from static properties that build a new array on every read.
        /// </summary>
        public override IList<ReportTemplate> ReportTemplates
        {
            get
            {
                return StaticTemplates;
            }
        }

        public static IList<ReportTemplate> StaticTemplates
        {
            get
            {
                return new ReportTemplate[]
                {
                    new ReportTemplate("Detailed", @"Detailed.rst"),
                    new ReportTemplate("Compact", @"Compact.rst")
                };
            }
        }

        public override ReportTemplate[] RequiredSubReports
        {
            get
            {
                return StaticRequiredSubReports;
            }
        }

        public static ReportTemplate[] StaticRequiredSubReports
        {
            get
            {
                return new ReportTemplate[]
                {
                    new ReportTemplate("PhysicalLayerMeasurementReportHeader", @"PhysicalLayerMeasurementReportHeader.rst"),
                    new ReportTemplate("Legend", @"Legend.rst"),
                    new ReportTemplate("BoardAndPowerSupply", @"BoardAndPowerSupply.rst"),
                    new ReportTemplate("BaselineAndTopologyInfo", @"BaselineAndTopologyInfo.rst"),
                    new ReportTemplate("ExpertDiagnosis", @"ExpertDiagnosis.rst"),
                    new ReportTemplate("MeasurementSummary", @"MeasurementSummary.rst")
                };
            }
        }

        /// <summary>
        /// True when the device has a full scope record; a null device throws.
        /// </summary>
        public bool OsciImageCompleteAvailable(SnapshotReaderFieldDevice device)
        {
            return !string.IsNullOrEmpty(device.OsciRecord);
        }

        /// <summary>
        /// Parses the XML text, replaces the creator's data store and runs the analysis. Returns
        /// false for a null or empty string, or when the analysis yields no data. Invalid XML makes
        /// LoadXml throw, and the exception is not caught here.
        /// </summary>
        private bool LoadData(string scopeData)
        {
            if (!string.IsNullOrEmpty(scopeData))
            {
                XmlDocument data = new XmlDocument();
                data.LoadXml(scopeData);

                _osciImageCreator.DataStore = new OscilloscopeDataStore(new OscilloscopeData(data));
                _osciImageCreator.AnalyzeData();

                if (_osciImageCreator.AnalysisData != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shows the whole record: only the data type layer is visible, and the zoom covers the
        /// full time length.
        /// </summary>
        public Bitmap OsciImageComplete(double widthInch, double heightInch, SnapshotReaderFieldDevice device)
        {
            if (!LoadData(device.OsciRecord))
            {
                return null;
            }

            _osciImageCreator.AnalysisData.HideAll();
            _osciImageCreator.AnalysisData[AnalysisLayer.DataTypeElements].Visible = true;

            _osciImageCreator.ZoomManager.ZoomToRange(0.0, _osciImageCreator.DataStore.DisplayData.TimeLength);

            // round afterwards to avoid unwanted "still zoomed" indication
            _osciImageCreator.DisplayData.TimePerDivision = Math.Round(_osciImageCreator.DisplayData.TimePerDivision, 2);

            return CreateOsciImage(widthInch, heightInch);
        }

        public Bitmap OsciImageStart(double widthInch, double heightInch, SnapshotReaderFieldDevice device)
        {
            // Prefers the dedicated start record, shown in full. If that record is missing or
            // gives no analysis, it falls back to the start of the full record; if neither loads,
            // it returns null.
            if (LoadData(device.OsciRecordStart))
            {
                _osciImageCreator.ZoomManager.ZoomToRange(0.0, _osciImageCreator.DataStore.DisplayData.TimeLength);  // try to use the whole screen!

                // round afterwards to avoid unwanted "still zoomed" indication
                _osciImageCreator.DisplayData.TimePerDivision = Math.Round(_osciImageCreator.DisplayData.TimePerDivision, 2);
            }
            else if (LoadData(device.OsciRecord))
            {
                // match beginning of total record data -> define zoom window
                double totalScopeTimeToMatch = _osciImageCreator.DataStore.DisplayData.EnsureValidTime(0.128 * _osciImageCreator.DisplayData.HorizontalDivisions);

                // The window spans 0.128 times the number of horizontal divisions, after
                // EnsureValidTime checks it against the record. With 10 divisions, the window runs
                // from 0 to 1.28 in the record's time unit.
                _osciImageCreator.ZoomManager.ZoomToRange(0.0, totalScopeTimeToMatch);
            }
            else
            {
                return null;
            }

            // Layer visibility is set after zooming and applies to whichever record was loaded;
            // only markers and payload are shown.
            _osciImageCreator.AnalysisData.HideAll();
            _osciImageCreator.AnalysisData[AnalysisLayer.Markers].Visible = true;
            _osciImageCreator.AnalysisData[AnalysisLayer.Payload].Visible = true;

            return CreateOsciImage(widthInch, heightInch);
        }

        public Bitmap OsciImageEnd(double widthInch, double heightInch, SnapshotReaderFieldDevice device)
        {
            // Uses the same fallback order as OsciImageStart, but the fallback window ends at the
            // end of the record.
            if (LoadData(device.OsciRecordEnd))
            {
                _osciImageCreator.ZoomManager.ZoomToRange(0.0, _osciImageCreator.DataStore.DisplayData.TimeLength);  // try to use the whole screen!

                // round afterwards to avoid unwanted "still zoomed" indication
                _osciImageCreator.DisplayData.TimePerDivision = Math.Round(_osciImageCreator.DisplayData.TimePerDivision, 2);
            }
            else if (LoadData(device.OsciRecord))
            {
                // match end of total record data -> define zoom window
                double totalScopeTimeToMatch = _osciImageCreator.DataStore.DisplayData.EnsureValidTime(_osciImageCreator.DataStore.DisplayData.TimeLength - 0.064 * _osciImageCreator.DisplayData.HorizontalDivisions);

                // The window starts 0.064 times the horizontal divisions before the end, half the
                // width used for the start image. With 10 divisions and a length of 5.0, the start
                // is 4.36 before EnsureValidTime checks it, and the window ends at 5.0.
                _osciImageCreator.ZoomManager.ZoomToRange(totalScopeTimeToMatch, _osciImageCreator.DataStore.DisplayData.TimeLength);
            }
            else
            {
                return null;
            }

            _osciImageCreator.AnalysisData.HideAll();
            _osciImageCreator.AnalysisData[AnalysisLayer.Markers].Visible = true;
            _osciImageCreator.AnalysisData[AnalysisLayer.Payload].Visible = true;

            return CreateOsciImage(widthInch, heightInch);
        }

        private Bitmap CreateOsciImage(double widthInch, double heightInch)
        {
            // Multiplies inches by 300 dpi and rounds to whole pixels, so 6.5 by 2.25 inches gives
            // 1950 by 675 pixels.
            Size imageSize = new Size((int)Math.Round(widthInch * OsciImageDpi), (int)Math.Round(heightInch * OsciImageDpi));

            return _osciImageCreator.CreateImage(imageSize, OscilloscopeElement.FULL);
        }
    }
}

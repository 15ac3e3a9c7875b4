/*
 * Describes the layout of history revision 1 records for FDH1 in three handlers, for system,
 * segment and node data. Each entry pairs a name with a data type and a Mask value, and some
 * entries also give a unit and a numeric factor, for example D_H1_U with unit V and factor 0.1.
 * All three arrays are registered under key 1, the same value set as DEFAULT_HISTORY_REVISION.
 */
using PrireLin.DataTypes;
using Briririx.Adm.DeviceModel;

using Briririx.Services.History;
using Briririx.Services.History.DataTypes;


namespace Briririx.Fdh1.DeviceModel.Upload
{
    /// <summary>
    /// history data container implementation for FDH1
    /// </summary>
    class Fdh1HistoryRevisionHandler : HistoryRevisionHandler
    {

        public Fdh1HistoryRevisionHandler()
        {
            // The base class fields are set before any handler is filled. HISTORY_REVISION_INDEX
            // is set to 5, and D_LAST_TIME_SYNC_Supported is turned off for this device.
            DEFAULT_HISTORY_REVISION = 1;
            HISTORY_REVISION_INDEX = 5;
            D_LAST_TIME_SYNC_Supported = false;

            // HistoryRevision 1
            HistoryDataElement[] systemseven = {
                new HistoryDataElement("H_INDEX", new HT_U16(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("H_HISTORY_REVISION", new HT_U8(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("H_PERIOD_MINUTES", new HT_U16(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("H_REBOOT_FLAG", new HT_BOOL(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("H_FIRMWARE_REVISION", new HT_String16(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("C_ACTUAL_TIME", new HT_DATE(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("D_ST_REV", new HT_U16(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("D_FIELDBUS_TYPE", new HT_U8(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("D_PWR_BAT_PERCENTAGE", new HT_U8(), HistoryDataElement.Mask.ReportMinMax, "%", 1)
            };

            // Nine system elements. The battery percentage is the only one with ReportMinMax, and
            // it carries unit % and factor 1.
            _systemHandler.Add((byte)1, systemseven);

            // HistoryRevision 1
            HistoryDataElement[] segmenttwentytwo = {
                new HistoryDataElement("D_H1_U", new HT_U16(), HistoryDataElement.Mask.ReportMinMax, "V", 0.1),
				new HistoryDataElement("D_H1_DC_UNBALANCED", new HT_I8(), HistoryDataElement.Mask.ReportMinMax, "%"),
				new HistoryDataElement("D_H1_COMMUNICATION_ACTIVE", new HT_BOOL(), HistoryDataElement.Mask.ReportMode),

				new HistoryDataElement("D_H1_FF_PN_B01", new HT_U16(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_H1_FF_PN_V_ST", new HT_U16(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_H1_FF_PN_V_MRD", new HT_U8(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_H1_FF_PN_V_MID", new HT_U16(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_H1_SIGNAL_LEVEL_MIN", new HT_U16(), HistoryDataElement.Mask.ReportMin, "mV"),
				new HistoryDataElement("D_H1_SIGNAL_LEVEL_MAX", new HT_U16(), HistoryDataElement.Mask.ReportMax, "mV"),
				new HistoryDataElement("D_H1_NOISE_LEVEL", new HT_U16(), HistoryDataElement.Mask.ReportMinMax, "mV"),
				new HistoryDataElement("D_H1_JITTER_LEVEL", new HT_U8(), HistoryDataElement.Mask.ReportMinMax, "us", 0.1),
				new HistoryDataElement("D_H1_RECEIVED_FRAMES_HIS_ACT", new HT_U32(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_H1_CRC_ERRORS_HIS_ACT", new HT_U32(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_H1_FRAMING_ERRORS_HIS_ACT", new HT_U32(), HistoryDataElement.Mask.Report),
                new HistoryDataElement("E_H1_BUS_TIME", new HT_DATE(), HistoryDataElement.Mask.Report)
            };

            // Fifteen segment elements. Signal level is split into two entries that use ReportMin
            // and ReportMax, communication-active uses ReportMode, and voltage and jitter carry a
            // 0.1 factor.
            _segmentHandler.Add((byte)1, segmenttwentytwo);


            // HistoryRevision 1
            HistoryDataElement[] segmenttwentythree = {
				new HistoryDataElement("D_NODE_ADDRESS", new HT_U8(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_NODE_STATUS", new HT_U16(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_NODE_LIVE_LIST_APPERANCES", new HT_U16(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_NODE_SIGNAL_LEVEL", new HT_U16(), HistoryDataElement.Mask.ReportMinMax, "mV"),
				new HistoryDataElement("D_NODE_NOISE_LEVEL", new HT_U16(), HistoryDataElement.Mask.ReportMinMax, "mV"),
				new HistoryDataElement("D_NODE_JITTER_LEVEL", new HT_U8(), HistoryDataElement.Mask.ReportMinMax, "us", 0.1),
				new HistoryDataElement("D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT", new HT_U16(), HistoryDataElement.Mask.Report),
				new HistoryDataElement("D_NODE_FF_TOKEN_MISSES_BM_HIS_PERCENTAGE", new HT_U8(), HistoryDataElement.Mask.Report, "%", 0.5)
            };

            // Eight node elements. The token-miss percentage is stored as U8 with unit % and
            // factor 0.5, and signal, noise and jitter use ReportMinMax.
            _nodeHandler.Add((byte)1, segmenttwentythree);

        }
    }
}

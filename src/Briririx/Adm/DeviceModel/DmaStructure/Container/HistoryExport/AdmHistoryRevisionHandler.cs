/*
 * Builds the history data element tables for the Adm in its constructor, each keyed by revision
 * number, at three levels: system, segment and node. The element arrays for each level are
 * declared inline. Later revisions are formed by passing an earlier array and a small set of new
 * elements to HistoryRevisionHandler.CombineElements. The results go into the _systemHandler,
 * _segmentHandler and _nodeHandler tables inherited from HistoryRevisionHandler, after the
 * revision settings are set at the top. All three tables receive keys 1 through 4.
 */
using Briririx.Services.History;
using Briririx.Services.History.DataTypes;

using PrireLin.Frameworks.DataObjects;

using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.Container.DmaSegment;


namespace Briririx.Adm.DeviceModel.DmaStructure.Container.HistoryExport
{
	/// <summary>
	/// History-Revisionshandler for the Adm
	/// </summary>
	public class AdmHistoryRevisionHandler : HistoryRevisionHandler
	{
		public AdmHistoryRevisionHandler()
			: base()
		{
			// Properties setzen
			HISTORY_REVISION_INDEX = 3; // Revision des History-Formats in dem die Revision angegeben wird.
			// Equals 4, the highest key that each of the three tables below receives.
			DEFAULT_HISTORY_REVISION = 4; // Default-Revision

			// Set alongside the D_LAST_TIME_SYNC entry, which template1 lists for every system
			// revision.
			D_LAST_TIME_SYNC_Supported = true;

			#region D_ST_REV >= 0100

			// Each system element has a name, a wire type and a mask. The power and temperature
			// entries also carry a unit and a numeric factor: 0.1 for both voltages and 1.0 for
			// the temperature.
			HistoryDataElement[] template1 =
				{
					new HistoryDataElement("H_INDEX", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("H_REBOOT_FLAG", new HT_BOOL(), HistoryDataElement.Mask.D_ADM1),

					new HistoryDataElement("H_HISTORY_REVISION", new HT_U8(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("H_FIRMWARE_REVISION", new HT_String16(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("C_ACTUAL_TIME", new HT_DATE(), HistoryDataElement.Mask.D_ADM1),

					new HistoryDataElement("D_ST_REV", new HT_U16(), HistoryDataElement.Mask.D_ADM1),

					new HistoryDataElement("D_BOARD_TYPE", new HT_U8(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_BOARD_RED", new HT_U8(), HistoryDataElement.Mask.D_ADM1),

					new HistoryDataElement("D_FIELDBUS_TYPE", new HT_U8(), HistoryDataElement.Mask.D_ADM1),

					new HistoryDataElement("D_U_PWR_PRI", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "V", 0.1),
					new HistoryDataElement("D_U_PWR_SEC", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "V", 0.1),
					new HistoryDataElement("D_LAST_TIME_SYNC", new HT_DATE(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_TEMPERATURE", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "C", 1.0)
				};

			// One system array serves revisions 1 to 4 unchanged, so an edit to template1 reaches
			// all four keys.
			HistoryDataElement[] systemElements = template1;
			_systemHandler.Add(1, systemElements);
			_systemHandler.Add(2, systemElements);
			_systemHandler.Add(3, systemElements);
			_systemHandler.Add(4, systemElements);

			#endregion

			#region D_SEGMENT_REV_0100

			// Segment elements for revision 1. The later segment revisions are also built from
			// this array, through template2_3.
			HistoryDataElement[] template2 =
				{
					new HistoryDataElement("C_H1_ENABLE", new HT_BOOL(), HistoryDataElement.Mask.D_ADM1_BRIRIRIX_ADM3),
					new HistoryDataElement("D_H1_MODULE_TYPE_A", new HT_U8(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_MODULE_TYPE_B", new HT_U8(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_MODULE_FAILURE_A", new HT_BOOL(), HistoryDataElement.Mask.D_ADM1_BRIRIRIX_ADM3),
					new HistoryDataElement("D_H1_MODULE_FAILURE_B", new HT_BOOL(), HistoryDataElement.Mask.D_ADM1_BRIRIRIX_ADM3),
					new HistoryDataElement("D_H1_U", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "V", 0.1),
					new HistoryDataElement("D_H1_I", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "mA"),
					new HistoryDataElement("D_H1_DC_UNBALANCED", new HT_I8(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "%"),
					new HistoryDataElement("D_H1_COMMUNICATION_ACTIVE", new HT_BOOL(), HistoryDataElement.Mask.D_ADM1_BRIRIRIX_ADM3),
					new HistoryDataElement("D_H1_FF_PN_B01", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_FF_PN_V_ST", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_FF_PN_V_MRD", new HT_U8(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_FF_PN_V_MID", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_SIGNAL_LEVEL_MIN", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX, "mV"),
					new HistoryDataElement("D_H1_SIGNAL_LEVEL_MAX", new HT_U16(), HistoryDataElement.Mask.D_ADM3, "mV"),
					new HistoryDataElement("D_H1_NOISE_LEVEL", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "mV"),
					new HistoryDataElement("D_H1_JITTER_LEVEL", new HT_U8(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "us", 0.1)
				};

			HistoryDataElement[] segmentElements = template2;
			_segmentHandler.Add(1, segmentElements);

			#endregion

			#region D_SEGMENT_REV_0300

			// These three 32-bit counters are combined with template2 and registered under key 2
			// as well as key 3, even though the region is labelled 0300.
			HistoryDataElement[] template3 =
				{
					new HistoryDataElement("D_H1_RECEIVED_FRAMES_HIS_ACT", new HT_U32(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_CRC_ERRORS_HIS_ACT", new HT_U32(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_H1_FRAMING_ERRORS_HIS_ACT", new HT_U32(), HistoryDataElement.Mask.D_ADM1)
				};

			HistoryDataElement[] template2_3 = HistoryRevisionHandler.CombineElements(template2, template3);
			_segmentHandler.Add(2, template2_3);
			_segmentHandler.Add(3, template2_3);

			#endregion

			#region D_SEGMENT_REV_0400

			HistoryDataElement[] template4 =
				{
					new HistoryDataElement("D_H1_TRUNKALARM_DETECTED", new HT_U8(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4)
				};

            // Combines the already combined template2_3 with template4, not template2 alone, so
            // revision 4 builds on the array used for revisions 2 and 3. Because of this,
            // template2_3 must be created before this line.
            HistoryDataElement[] template2_3_4 = HistoryRevisionHandler.CombineElements(template2_3, template4);
			_segmentHandler.Add(4, template2_3_4);

			#endregion

			#region D_NODE_REV_0100

			// Node elements for revision 1. Through nodeElements, they also serve as the base for
			// revisions 2 to 4.
			HistoryDataElement[] template5 =
		        {
		            new HistoryDataElement("D_NODE_ADDRESS", new HT_U8(), HistoryDataElement.Mask.D_ADM1),
		            new HistoryDataElement("D_NODE_STATUS", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
		            new HistoryDataElement("D_NODE_LIVE_LIST_APPERANCES", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
		            new HistoryDataElement("D_NODE_SIGNAL_LEVEL", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "mV"),
		            new HistoryDataElement("D_NODE_NOISE_LEVEL", new HT_U16(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "mV"),
		            new HistoryDataElement("D_NODE_JITTER_LEVEL", new HT_U8(), HistoryDataElement.Mask.D_BRIRIRIX_ADM3_ADM4, "us", 0.1),
		        };

			HistoryDataElement[] nodeElements = template5;
			_nodeHandler.Add(1, nodeElements);

			#endregion

            #region D_NODE_REV_0400

            HistoryDataElement[] template_node =
		        {
		            new HistoryDataElement("D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT", new HT_U16(), HistoryDataElement.Mask.D_ADM1),
					new HistoryDataElement("D_NODE_FF_TOKEN_MISSES_BM_HIS_PERCENTAGE", new HT_U8(), HistoryDataElement.Mask.D_ADM1, "%", 1.0/2.0),
		        };

            HistoryDataElement[] node_0100_to_0400 = HistoryRevisionHandler.CombineElements(
                                                                            nodeElements,
                                                                            template_node);

            // Revisions 2, 3 and 4 share one combined node array. Only revision 1 uses template5
            // by itself.
            _nodeHandler.Add(2, node_0100_to_0400);
			_nodeHandler.Add(3, node_0100_to_0400);
			_nodeHandler.Add(4, node_0100_to_0400);

			#endregion
        }
    }
}

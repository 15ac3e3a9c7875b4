/*
 * Fills an offline device model from a persisted ADM1 buffer. Each parameter is read by a string
 * key through Adm1PersistenceAccessHelper and written as a device value. The order is system-level
 * settings, then for each segment its measured-data limits and its module, general,
 * node-management and alarm settings, then 32 configured nodes per segment, and last a compressed
 * snapshot block. Keys carry a 1-based segment number and, for nodes, a three-digit node number.
 * All of these writes happen while the model's tree node has Decorating set to true, and it is
 * cleared only after the snapshot step.
 */
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.Services.CommonLibrary;
using Briririx.Services.Snapshot.Converter;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Persistence
{
	public class Adm1PersistenceLoader
	{
		#region public methods

		/// <summary>
		/// The precondition covers deviceModel and resourceManager, while inBuf goes straight to
		/// the access helper. Values are read by key and written through SetDeviceValue, so each
		/// target here must be a device parameter.
		/// </summary>
		public static void SetPersistentDataFromADM1(SystemOfflineDeviceModelBase deviceModel, byte[] inBuf, IResourceManager resourceManager)
		{
			// check precondition
			DbC.RequireParameterNotNull(typeof (Adm1PersistenceLoader), deviceModel, resourceManager);

			// convert the XML file with Access methods
			var access = new Adm1PersistenceAccessHelper(inBuf, true);

			// set value recursion blocking to true
            deviceModel.Treenode.Decorating = true;

			// load system level parameters.
			SetDeviceValue(deviceModel.Management.C_FIELDBUS_TYPE, access.GetPersistenceValueU16("_MAIN_1_C_FIELDBUS_TYPE"));
			SetDeviceValue(deviceModel.Board.C_BOARD_TYPE, access.GetPersistenceValueU16("_MAIN_1_C_BOARD_TYPE"));
			SetDeviceValue(deviceModel.Board.C_BOARD_RED, access.GetPersistenceValueU16("_MAIN_1_C_BOARD_RED"));
			SetDeviceValue(deviceModel.Management.C_HISTORY_PERIOD, access.GetPersistenceValueU16("_MAIN_1_C_HISTORY_PERIOD"));
			// The supply voltage channels take warning limits, hysteresis and both alarm configs,
			// but unlike the segment voltage below they have no alarm-limit keys.
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_PRI.WarningLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_U_PWR_PRI_MIN"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_PRI.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_U_PWR_PRI_MAX"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_PRI.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_U_PWR_PRI_HYST"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_PRI.AlarmLowConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_U_PWR_PRI_LOW"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_PRI.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_U_PWR_PRI_HIGH"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_SEC.WarningLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_U_PWR_SEC_MIN"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_SEC.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_U_PWR_SEC_MAX"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_SEC.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_U_PWR_SEC_HYST"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_SEC.AlarmLowConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_U_PWR_SEC_LOW"));
			SetDeviceValue(deviceModel.SupplyVoltage.U_PWR_SEC.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_U_PWR_SEC_HIGH"));
			SetDeviceValue(deviceModel.Board.A_BOARD_CFG_MISMATCH.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_BOARD_CFG_MISMATCH"));
			SetDeviceValue(deviceModel.Board.A_BOARD_RED_MISMATCH.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_BOARD_RED_MISMATCH"));

			// This is read once as an 8-bit value and then reused for every node's raw buffer,
			// where a cast to U8Value supplies its byte.
			CoDIAValue fieldbus = access.GetPersistenceValueU8("_MAIN_1_R_NODE_FIELDBUS_TYPE");

			((DataObjectBase) deviceModel.OnlineOfflineSynchronization.LastUpDownload_D_ST_REV).VariantValue = access.GetPersistenceValueU16("_MAIN_1_D_ST_REV");

			// Segments are numbered from 1 in the keys but indexed from 0 in Segment_, so the
			// element at index 1 reads keys ending in "_2".
			for (int i = 1; i <= deviceModel.Segment_.Length; i++)
			{
				// The invariant culture keeps the key suffix as plain digits whatever the current
				// culture is.
				string iValue = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
				SegmentOfflineDeviceModelContainer segment = deviceModel.Segment_[i - 1];

				// load measured data parameters
                SetDeviceValue(segment.MeasuredData.H1_JITTER_LEVEL.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_JITTER_LEVEL_MAX_" + iValue));
                // Jitter and noise are high-only values, each taking warning and alarm high
                // limits, hysteresis and the high alarm config.
                SetDeviceValue(segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_JITTER_LEVEL_MAX_A_" + iValue));
                SetDeviceValue(segment.MeasuredData.H1_JITTER_LEVEL.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_H1_JITTER_LEVEL_HYS_" + iValue));
                SetDeviceValue(segment.MeasuredData.H1_JITTER_LEVEL.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_JITTER_HIGH_" + iValue));

				SetDeviceValue(segment.MeasuredData.H1_NOISE_LEVEL.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_NOISE_LEVEL_MAX_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_NOISE_LEVEL_MAX_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_NOISE_LEVEL.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_H1_NOISE_LEVEL_HYS_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_NOISE_LEVEL.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_NOISE_HIGH_" + iValue));

				// Current has warning limits on both sides but no alarm-limit keys, whereas
				// voltage below has both warning and alarm limits on each side.
				SetDeviceValue(segment.MeasuredData.H1_I.WarningLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_I_MIN_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_I.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_I_MAX_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_I.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_H1_I_HYS_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_I.AlarmLowConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_I_LOW_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_I.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_I_HIGH_" + iValue));

				SetDeviceValue(segment.MeasuredData.H1_U.WarningLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_U_MIN_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_U.AlarmLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_U_MIN_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_U.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_U_MAX_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_U.AlarmHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_U_MAX_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_U.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_H1_U_HYS_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_U.AlarmLowConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_U_LOW_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_U.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_U_HIGH_" + iValue));

				// Signal level is split into two objects: the MIN object takes only the low-side
				// limits and config, and the MAX object only the high-side ones. Each object has
				// its own hysteresis key, HYS_MIN or HYS_MAX.
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.WarningLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_SIGNAL_LEVEL_MIN_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_SIGNAL_LEVEL_MIN_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.WarningHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_SIGNAL_LEVEL_MAX_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighLimit, access.GetPersistenceValueU16("_MAIN_1_C_H1_SIGNAL_LEVEL_MAX_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_H1_SIGNAL_LEVEL_HYS_MIN_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.Hysteresis, access.GetPersistenceValueU16("_MAIN_1_C_H1_SIGNAL_LEVEL_HYS_MAX_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_LEVEL_LOW_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_LEVEL_HIGH_" + iValue));

				// The DC unbalance limits and hysteresis are stored as signed values, so they are
				// read through GetPersistenceValueU16FromI16, while its two alarm configs below
				// still use the plain U16 read.
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.WarningLowLimit, access.GetPersistenceValueU16FromI16("_MAIN_1_C_H1_DC_UNBALANCE_MIN_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowLimit, access.GetPersistenceValueU16FromI16("_MAIN_1_C_H1_DC_UNBALANCE_MIN_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.WarningHighLimit, access.GetPersistenceValueU16FromI16("_MAIN_1_C_H1_DC_UNBALANCE_MAX_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighLimit, access.GetPersistenceValueU16FromI16("_MAIN_1_C_H1_DC_UNBALANCE_MAX_A_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.Hysteresis, access.GetPersistenceValueU16FromI16("_MAIN_1_C_H1_DC_UNBALANCE_HYS_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.AlarmLowConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_DC_UNBALANCE_LOW_" + iValue));
				SetDeviceValue(segment.MeasuredData.H1_DC_UNBALANCE.AlarmHighConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_DC_UNBALANCE_HIGH_" + iValue));

				// load segment module data parameters
				SetDeviceValue(segment.Module.C_H1_MODULE_TYPE_A, access.GetPersistenceValueU16("_MAIN_1_C_H1_MODULE_TYPE_A_" + iValue));
				SetDeviceValue(segment.Module.C_H1_MODULE_TYPE_B, access.GetPersistenceValueU16("_MAIN_1_C_H1_MODULE_TYPE_B_" + iValue));

				// load general parameters
				SetDeviceValue(segment.General.C_H1_ENABLE, access.GetPersistenceValueU16("_MAIN_1_C_H1_ENABLE_" + iValue));

				// Load node management parameters
				SetDeviceValue(segment.NodeManagement.C_H1_FF_SCAN_MISS_LIMIT, access.GetPersistenceValueU16("_MAIN_1_C_H1_FF_SCAN_MISS_LIMIT_" + iValue));
				SetDeviceValue(segment.NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER, access.GetPersistenceValueU16("_MAIN_1_C_H1_PROFIBUS_ADDRESS_FILTER_" + iValue));

				// load alarm configuration
				SetDeviceValue(segment.Module.A_H1_MODULE_MISMATCH.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_MODULE_MISMATCH_" + iValue));
				SetDeviceValue(segment.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_MODULE_MISMATCH_A_" + iValue));
				SetDeviceValue(segment.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_MODULE_MISMATCH_B_" + iValue));
				SetDeviceValue(segment.Module.A_H1_MODULE_FAILURE_A.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_MODULE_FAILURE_A_" + iValue));
				SetDeviceValue(segment.Module.A_H1_MODULE_FAILURE_B.AlarmConfig, access.GetPersistenceValueU16("_MAIN_1_SET_A_H1_MODULE_FAILURE_B_" + iValue));

				// Each segment has a fixed count of 32 nodes, so CONFIGURED_NODES_LIST must hold
				// at least 32 entries for the index to succeed.
				for (int k = 1; k <= 32; k++)
				{
					// The suffix joins the segment number to a three-digit node number: segment 2,
					// node 7 gives "2_007", as in the key "_MAIN_1_C_NODE_ADDRESS_2_007".
					string nodeKeySuffix = iValue + "_" + k.ToString("d3");
					var dmaNode = segment.Nodes.CONFIGURED_NODES_LIST[k - 1];
					// Node limits and configs come from the persistent data hash rather than a
					// typed getter, and each value is cast to ushort and wrapped in U16Value
					// before it is written.
					SetDeviceValue(dmaNode.General.Address, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_C_NODE_ADDRESS_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.WarningLowLimit, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_C_NODE_SIGNAL_LEVEL_MIN_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.WarningHighLimit, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_C_NODE_SIGNAL_LEVEL_MAX_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.AlarmLowLimit, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_C_NODE_SIGNAL_LEVEL_MIN_A_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.AlarmHighLimit, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_C_NODE_SIGNAL_LEVEL_MAX_A_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.Hysteresis, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_C_NODE_SIGNAL_LEVEL_HYS_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_SET_A_NODE_LEVEL_LOW_" + nodeKeySuffix)));
					SetDeviceValue(dmaNode.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig, new U16Value((ushort) access.GetValueFromPersistentDataHash("_MAIN_1_SET_A_NODE_LEVEL_HIGH_" + nodeKeySuffix)));

					const byte nodeState = 1; // CCO
					// The tag and device id are used as read and are padded below to fill their
					// fixed-width slots in the buffer.
					string nodeTag = access.GetPersistenceValueString("_MAIN_1_R_NODE_TAG_" + nodeKeySuffix).Value;
					string nodeDeviceId = access.GetPersistenceValueString("_MAIN_1_R_NODE_DEVICE_ID_" + nodeKeySuffix).Value;
					byte nodeDeviceRevision = access.GetPersistenceValueU8("_MAIN_1_R_NODE_DEVICE_REVISION_" + nodeKeySuffix).Value;

					// The buffer is 67 bytes: byte 0 is the node state, bytes 1 to 32 the tag,
					// byte 33 the fieldbus type, bytes 34 to 65 the device id and byte 66 the
					// device revision.
					var combinedBuffer = new byte[67];

					combinedBuffer[0] = nodeState;
					// PadRight(32) fills a short tag with spaces so its ASCII bytes cover the
					// whole slot: the tag "FT101" takes bytes 1 to 5, and spaces fill bytes 6 to
					// 32.
					System.Text.Encoding.ASCII.GetBytes(nodeTag.PadRight(32)).CopyTo(combinedBuffer, 1);
					combinedBuffer[33] = ((U8Value)fieldbus).Value;
					System.Text.Encoding.ASCII.GetBytes(nodeDeviceId.PadRight(32)).CopyTo(combinedBuffer, 34);
					combinedBuffer[66] = nodeDeviceRevision;

					// The assembled buffer replaces the node's RAW_DATA device value in a single
					// write.
					SetDeviceValue(dmaNode.RAW_DATA, new ByteArrayValue(combinedBuffer, false));
				}
			}

			// Snapshots load last, after every segment and node value. Trimming means a string of
			// only whitespace becomes empty and takes the logging branch instead of being decoded.
			ConvertSnapshotPersistence(access.GetPersistenceValueString("_MAIN_1_L_DTM_DATA_SNAPSHOT").Value.Trim(), deviceModel, resourceManager);

			// set value recursion blocking to false
            deviceModel.Treenode.Decorating = false;
		}
		#endregion

		#region private methods
		/// <summary>
		/// Turns the stored snapshot text into snapshot storage in this order: Base64 decode, BZip2
		/// decompress to XML, convert the ADM1 snapshot XML, then build the items and initialize
		/// the persistent segment storage from them.
		/// </summary>
		private static void ConvertSnapshotPersistence(string zippedSnapshots, SystemOfflineDeviceModelBase deviceModel, IResourceManager resourceManager)
		{
			// A null or empty string skips all decoding and only writes a debug log entry.
			if (!string.IsNullOrEmpty(zippedSnapshots))
			{
				byte[] base64Decoded = System.Convert.FromBase64String(zippedSnapshots);
				string xmlString = DataCompressionHelper.BZip2.Decompress(base64Decoded);
				string xmlStringConverted = SnapshotConverter.ConvertAdm1Snapshots(xmlString);

				// Commissioning is checked against the segments only for models with more than one
				// segment, and single-segment models go straight to item creation.
				if (deviceModel.Segment_.Length > 1)
				{
					DMALoggingRoot deserialize = SnapshotReader.Deserialize(xmlStringConverted);
					Algorithms.Snapshot.SnapshotConversionHelper.CheckForCommissioning(deserialize, deviceModel.Segment_);
				}

				SnapshotItemsList snapshotItemsList = SnapshotConverter.CreateSnapshotItems(xmlStringConverted);
				// The items are built from the converted XML, not from the raw decompressed
				// string.
				Algorithms.Snapshot.SnapshotConversionHelper.InitializeSnapshotSegmentStorage(snapshotItemsList, deviceModel.SnapshotStore.PersistentStorage.Segment, resourceManager);
			}
			else
			{
				Log.Debug(typeof (Adm1PersistenceLoader), "No Snapshots found in ADM1 persistency", null);
			}
		}

		/// <summary>
		/// Nearly every value loaded above is written through this method. The assertion reads
		/// IsDeviceParameter before DbC.Assert is called, so a null dataObject throws there, and a
		/// parameter that is not a device parameter is reported with its full qualified name.
		/// </summary>
		private static void SetDeviceValue(IDataObjectBase dataObject, BrinoLin.BasicDataTypes.CoDIAValue deviceValue)
		{
			DbC.Assert(dataObject, dataObject.IsDeviceParameter, "DataObject shall be a DeviceParameter: " + dataObject.FullQualifiedName, null);
			dataObject.DeviceValue = deviceValue;
		}
		#endregion
		
	}
}

/*
 * MEI type bytes for Modbus function 43, Encapsulated Interface Transport. 14 is the standard Read
 * Device Identification type; DMA types start at 0x80 and FDH types at 0xC0, and each run is
 * numbered without gaps.
 */
namespace AlleLix
{
    public enum ModbusMeiType : byte
    {
        ReadDeviceIdentification = 14,
        /// <summary>
        /// DMA types run from 0x80 to 0x9B, 28 values.
        /// </summary>
        DmaOscilloscope = 128,
        DmaFieldbusFrameStream = 129,
        DmaHistoryDataV1 = 130,
        DmaRawDataRead = 131,
        DmaRawDataWrite = 132,
        DmaFirmwareUpdate = 133,
        DmaNodeReferenceList = 134,
        DmaNodeData = 135,
        DmaNodeAlarm = 136,
        DmaNodeHistoryData = 137,
        DmaAlarmHistoryData = 138,
        DmaReadConfiguredNodesList = 139,
        DmaReserved_TSDRead = 140,
        DmaReserved_TSDStatus = 141,
        /// <summary>
        /// The V5 status type (142) stays beside the later unversioned DmaAlarmAndTsdBufferStatus
        /// (145); the two remain distinct values.
        /// </summary>
        DmaAlarmAndTsdBufferStatusV5 = 142,
        DmaHistoryData = 143,
        DmaLastAlarmTime = 144,
        DmaAlarmAndTsdBufferStatus = 145,
        DmaAlarmStatus = 146,
        DmaNodeConfigDataWrite = 147,
        DmaMeasurementDataCurrentMode = 148,
        DmaMeasurementDataNonBaseline = 149,
        DmaMeasurementDataBaseline = 150,
        DmaReadSnapshot = 151,
        DmaExpertMessagesHistroy = 152,
        DmaDeviceMapping = 153,
        DmaNodeConfigRead = 154,
        DmaReadMonitoredTags = 155,
        /// <summary>
        /// FDH types start at 0xC0 and run to 0xD0, 17 values.
        /// </summary>
        FdhReadFdhDeviceMapping = 192,
        FdhReadOosLimits = 193,
        FdhConnectDisconnectActiveClient = 194,
        FdhReadSnapshot = 195,
        FdhReadNodeTags = 196,
        FdhReadFdh1Tag = 197,
        FdhWriteFdh1Tag = 198,
        FdhReadDefaultSegmentLimits = 199,
        FdhWriteDefaultSegmentLimits = 200,
        FdhConnectToKnownSegment = 201,
        FdhReadCurrentSegmentLimits = 202,
        FdhWriteCurrentSegmentLimits = 203,
        FdhReadNVDirectory = 204,
        FdhReadNVSectionDetails = 205,
        FdhChangeNVDictionary = 206,
        FdhReadNVSection = 207,
        FdhWriteNVSection = 208
    }
}

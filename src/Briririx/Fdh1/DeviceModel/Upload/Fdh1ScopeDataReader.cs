/*
 * Decodes oscilloscope data uploaded from the device into oscilloscope objects.
 * ReadSnapshotScopeData walks a stream of per-node records. For each node with valid data, it
 * converts the first two shots to XML through ReadOsciShot and stores them as the start and end
 * recordings on that node's snapshot entry. ReadScopeShot decodes a single standalone shot. It
 * skips or reads a fixed 55-byte header and treats everything after it as sample data. Amplitude,
 * sample timing and fieldbus type are derived from header bytes. Codes that are not defined fall
 * back to defaults.
 */
using System;
using Briririx.DataTypes.Snapshot.DataStore;
using PrireLin.Infrastructure.Helper;
using System.IO;
using Briririx.Adm.DeviceModel.DataObjects;
using BrinoLin.Infrastructure.Localization;
using System.Xml;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using Briririx.Services.CommonLibrary;

namespace Briririx.Fdh1.DeviceModel.Upload
{
    public static class Fdh1ScopeDataReader
    {
        public static void ReadSnapshotScopeData(SnapshotDataStore snapshot, IResourceManager resourceManager, uint OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE, byte[] scopeData)
        {
            MemoryStream dataStream = new MemoryStream(scopeData);
            var binReader = new EndianBinaryReader(dataStream, Endianness.BigEndian);

            // Each record is a 4-byte header, then the rest of a fixed-size node block, then one
            // 16-bit length per shot, then the shot bytes. Records keep being read while more than
            // 8 bytes remain.
            while (dataStream.Length - dataStream.Position > 8)
            {
                byte nodeAddress = binReader.ReadByte();
                byte sampleRateDivider = binReader.ReadByte();
                byte amplitudeMode = binReader.ReadByte();
                byte shotCount = binReader.ReadByte();
                // The 4 header bytes count toward OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE, so only
                // the remainder is read here and then discarded.
                var rest = binReader.ReadBytes((int)OSCILLOSCOPE_SNAPSHOT_NODE_DATA_SIZE - 4);

                // Example: with shotCount 2 and lengths 1000 and 1200, four bytes of lengths are
                // read here and 2200 shot bytes below.
                var count = new ushort[shotCount];
                for (int i = 0; i < shotCount; i++)
                    count[i] = binReader.ReadUInt16();

                bool error = false;
                // Fewer than two shots marks the record as failed. The shot bytes are still
                // consumed below, so the next record starts at the right position.
                if (shotCount < 2)
                {
                    Log.Error(typeof(Fdh1ScopeDataReader), "Not enough snapshot scope shots for node " + nodeAddress + ". Expected 2 but got " + shotCount);
                    error = true;
                }
                byte[][] scopeShot = new byte[shotCount][];
                for (int i = 0; i < shotCount; i++)
                {
                    scopeShot[i] = binReader.ReadBytes(count[i]);
                    // A short read happens only at the end of the stream; it is logged and the
                    // node is skipped.
                    if (scopeShot[i].Length != count[i])
                    {
                        Log.Error(typeof(Fdh1ScopeDataReader), "Not enough bytes for snapshot scope shot of node " + nodeAddress + ". Expected " + count[i] + " but got " + scopeShot[i].Length);
                        error = true;
                    }
                }

                if (!error)
                {
                    var dataStore = snapshot.Segment.Nodes.GetFieldDevice(nodeAddress);
                    if (dataStore != null)
                    {
                        // Amplitude codes that are not defined fall back to Mode_4_V.
                        var amplitude = OsciRecordAmplitude.Mode_4_V;
                        if (Enum.IsDefined(typeof(OsciRecordAmplitude), (int)amplitudeMode))
                            amplitude = (OsciRecordAmplitude)amplitudeMode;

                        var fbt = PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType.FF_H1;
                        if (snapshot.System.C_FIELDBUS_TYPE == Briririx.DataTypes.FieldbusTypeEnum.PROFIBUS_DP)
                            fbt = PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType.ProfibusDP;

                        // Only shots 0 and 1 are used; any further shots were read only to advance
                        // the stream.
                        string _Start = ReadOsciShot(scopeShot[0], resourceManager, amplitude, sampleRateDivider, fbt, nodeAddress);
                        string _End = ReadOsciShot(scopeShot[1], resourceManager, amplitude, sampleRateDivider, fbt, nodeAddress);

                        dataStore.OsciRecordStart = _Start;
                        dataStore.OsciRecordEnd = _End;
                        dataStore.OsciRecordState = Briririx.DataTypes.Snapshot.OsciRecordState.ReadOk;
                    }
                    else
                        Log.Warn(typeof(Fdh1ScopeDataReader), "Got scope data for address " + nodeAddress + ", but did not find the device in snapshot");
                }
            }
        }

        private static string ReadOsciShot(byte[] data, IResourceManager resourceManager, OsciRecordAmplitude range, byte sampleRateDivider, PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType fieldbusType, byte nodeAddress)
        {

            // Half the byte count times (divider + 1). For example, 1000 bytes with divider 1
            // gives 500 × 2 = 1000, which is passed on as 1.0.
            double dt = (data.Length / 2.0) * (sampleRateDivider + 1);

            var xml = new PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData(data.Length, PrireLin.Components.GUI.NativeControls.Oscilloscope.DataFilterState.Unfiltered, fieldbusType, dt / 1000, OsciRecordAmplitudeEnum.GetAmplitudeValue((int)range),
                resourceManager.GetString("Briririx.Fdh1.DeviceModel.Strings", "SnapshotScopeUpload.TriggerText", "ee47ab75-06d8-449a-9cc3-0597954e5070", "Telegram from address {0}", "Default trigger text of an uploaded snapshot scope shot", nodeAddress),
                double.NaN, double.NaN, DateTime.Now,
                resourceManager.GetString("Briririx.Fdh1.DeviceModel.Strings", "SnapshotScopeUpload.DefaultNotes", "435d1300-a792-4a73-bbe6-6fcba7ca7b7b", "FDH-1 uploaded oscilloscope image", "Default NOTES text of an uploaded scope shot in SNAPSHOTS"));
            // The sample bytes are loaded into the object before it is serialized, so the XML
            // carries them.
            xml.SetData(data);

            XmlDocument XmlStream = new XmlDocument();
            xml.SaveToXml(XmlStream);

            return XmlStream.OuterXml;
        }

        /// <summary>
        /// Decodes one standalone scope shot, reading the header fields in a fixed order.
        /// </summary>
        public static PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData ReadScopeShot(Briririx.DataTypes.FieldbusTypeEnum fieldbusType, IResourceManager resourceManager, byte[] scopeData)
        {
            MemoryStream dataStream = new MemoryStream(scopeData);
            var binReader = new EndianBinaryReader(dataStream, Endianness.BigEndian);

            // These six fields (11 bytes) are read only to skip them.
            binReader.ReadUInt16();
            binReader.ReadUInt16();
            binReader.ReadUInt16();
            binReader.ReadByte();
            binReader.ReadUInt16();
            binReader.ReadUInt16();    // not used

            ushort triggerResult = binReader.ReadUInt16();

            byte triggerPosition = binReader.ReadByte();
            uint resultTimeStampL = binReader.ReadUInt32();
            binReader.ReadUInt32();
            ushort sampleRateDivider = binReader.ReadUInt16();
            binReader.ReadUInt16();
            byte[] shotTime = binReader.ReadBytes(9);
            bool internalMaster = binReader.ReadByte() != 0;
            bool primaryMaster = binReader.ReadByte() != 0;
            ushort shotDelay = binReader.ReadUInt16();
            // After this skip the header has used 55 bytes, and everything left is sample data.
            binReader.ReadBytes(16);

            // The high byte of sampleRateDivider plus one gives the time multiplier. For example,
            // 0x0302 gives 3 + 1 = 4.
            int DeltaTmS = ((sampleRateDivider & 0xFF00) >> 8) + 1;

            int count = (int)dataStream.Length - (int)dataStream.Position;
            // For example, 2000 sample bytes with DeltaTmS 4 give 1000 × 4 = 4000, which is passed
            // as 4.0.
            double dt = (count / 2.0) * DeltaTmS;

            LocalizedString ltriggerResult = LocalizedString.Empty;
            if (fieldbusType == Briririx.DataTypes.FieldbusTypeEnum.FF)
            {
                // FF maps to the FF trigger result labels and every other type (PROFIBUS) to the
                // PA labels; an unknown code leaves the label empty.
                if (Enum.IsDefined(typeof(OsciTriggerResultFF), (int)triggerResult))
                    ltriggerResult = EnumAttributeExtractor.GetEnumEntryLabel((OsciTriggerResultFF)triggerResult);
            }
            else
            {
                if (Enum.IsDefined(typeof(OsciTriggerResultPA), (int)triggerResult))
                    ltriggerResult = EnumAttributeExtractor.GetEnumEntryLabel((OsciTriggerResultPA)triggerResult);
            }
            // The trigger label is combined with triggerPosition, even when the label is still
            // empty.
            ltriggerResult = new LocalizedString(ltriggerResult, triggerPosition);

            OsciRecordAmplitude range = OsciRecordAmplitude.Mode_4_V;
            // The low two bits select the amplitude range; 0x0302 gives 2. Undefined values keep
            // Mode_4_V.
            if (Enum.IsDefined(typeof(OsciRecordAmplitude), (sampleRateDivider & 0x0003)))
                range = (OsciRecordAmplitude) (sampleRateDivider & 0x0003);

            DateTime _ShotTime = CommonFunctions.ConvertFromFFBusTime(shotTime);
            // A shot time that converts to DateTime.MinValue is replaced with the current time.
            if (_ShotTime == DateTime.MinValue)
                _ShotTime = DateTime.Now;


            // Only PROFIBUS_DP maps to the ProfibusDP display type; every other fieldbus type is
            // shown as FF_H1.
            var osci = new PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData(count, PrireLin.Components.GUI.NativeControls.Oscilloscope.DataFilterState.Unfiltered,
                fieldbusType == Briririx.DataTypes.FieldbusTypeEnum.PROFIBUS_DP ? PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType.ProfibusDP : PrireLin.Components.GUI.NativeControls.Oscilloscope.FieldbusType.FF_H1,
                dt / 1000, OsciRecordAmplitudeEnum.GetAmplitudeValue((int)range), resourceManager.GetString(ltriggerResult), resultTimeStampL, double.NaN, _ShotTime,
                resourceManager.GetString("Briririx.Fdh1.DeviceModel.Strings", "ScopeUpload.DefaultNotes", "abe86c31-9a35-4c7a-aa23-c25f54e74334", "FDH-1 uploaded oscilloscope image", "Default NOTES text of an uploaded scope shot"));

            // Reads exactly the count bytes measured after the header, which is the rest of the
            // stream.
            osci.SetData(binReader.ReadBytes(count));

            // Values are stored as invariant-culture strings; shotDelay is the value placed under
            // the ADC correction factor key.
            osci.MiscData.Add("InternalMasterEnabled", internalMaster.ToString(System.Globalization.CultureInfo.InvariantCulture));
            osci.MiscData.Add("InternalMasterPrimary", primaryMaster.ToString(System.Globalization.CultureInfo.InvariantCulture));
            osci.MiscData.Add("InternalMasterAdcCorrectionFactor", shotDelay.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return osci;
        }
    }
}

/*
 * Builds byte arrays in the layout Fdh1ScopeDataReader reads and checks the OscilloscopeData it
 * makes from them. U16 writes 16-bit values high byte first. The first two tests pass a single
 * shot to ReadScopeShot. The third passes per-node records to ReadSnapshotScopeData and checks
 * that they land on the field device with the matching address and that records for unknown
 * addresses are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.DeviceModel.Upload;
using Briririx.Services.Snapshot;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using Xunit;

namespace Suite.Tests.Fdh1
{
    /// <summary>
    /// The oscilloscope records an FDH-1 upload reads (Fdh1ScopeDataReader): a recorded scope shot
    /// with its header, and the start and end shots of a snapshot's field devices.
    /// </summary>
    public class ScopeDataReaderTests
    {
        private static IResourceManager Resources()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1.ScopeData", "1");
            return CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1.ScopeData", "1");
        }

        /// <summary>
        /// Big-endian order: 0x0301 is written as 0x03, then 0x01.
        /// </summary>
        private static void U16(List<byte> data, int value)
        {
            data.Add((byte)(value >> 8));
            data.Add((byte)value);
        }

        [Fact]
        public void ARecordedShotTakesItsRangeFromTheLowBitsOfTheDividerWordAndItsSampleIntervalFromTheHighByte()
        {
            // The shot starts with 11 zero bytes ahead of the trigger result.
            var shot = new List<byte>(new byte[11]);
            U16(shot, 0);                                   // trigger result
            shot.Add(0);                                    // trigger position
            shot.AddRange(new byte[] { 0, 0, 0, 7, 0, 0, 0, 0 });  // result time stamp, not used
            U16(shot, 0x0301);                              // divider 3 (4 us a sample), range 1 (1.25 V)
            U16(shot, 0);
            shot.AddRange(new byte[9]);                     // no bus time: the shot is dated now
            shot.Add(1);                                    // internal master enabled
            shot.Add(0);                                    // not primary
            U16(shot, 12);                                  // ADC correction factor
            shot.AddRange(new byte[16]);
            // 2000 bytes hold 1000 two-byte samples, matching the Samples length checked below.
            shot.AddRange(new byte[2000]);                  // 1000 samples

            OscilloscopeData record = Fdh1ScopeDataReader.ReadScopeShot(FieldbusTypeEnum.FF, Resources(), shot.ToArray());

            // Amplitude is the full span, twice the 1.25 V range.
            Assert.Equal(2.5, record.Amplitude);            // +/- 1.25 V
            // 4 us is 0.004 ms, compared to six decimal places.
            Assert.Equal(0.004, record.SampleInterval, 6);  // 4 us, in ms
            Assert.Equal(FieldbusType.FF_H1, record.FieldbusType);
            Assert.Equal(1000, record.Samples.Length);
            Assert.Equal("True", record.MiscData["InternalMasterEnabled"]);
            Assert.Equal("12", record.MiscData["InternalMasterAdcCorrectionFactor"]);
            // The all-zero bus time makes the reader date the record now; the five-minute window
            // allows for a slow run.
            Assert.True((DateTime.Now - record.RecordDate).TotalMinutes < 5);
        }

        [Fact]
        public void AnFfShotNamesItsTriggerResultByTheFfLabels()
        {
            var shot = new List<byte>(new byte[11]);
            U16(shot, 0x0001);                              // trigger result: FF pass token (PA: request)
            shot.Add(5);                                    // trigger position
            // The 41 bytes fill the header fields after the trigger position (8 + 2 + 2 + 9 + 1 +
            // 1 + 2 + 16), and the 200 bytes give 100 samples.
            shot.AddRange(new byte[41 + 200]);

            OscilloscopeData record = Fdh1ScopeDataReader.ReadScopeShot(FieldbusTypeEnum.FF, Resources(), shot.ToArray());

            // The trigger position 5 appears in the text as the address.
            Assert.Equal("Pass Token to address 5", record.TriggerText);
        }

        [Fact]
        public void ASnapshotsScopeShotsGoToTheFieldDeviceAtTheirAddressAndOthersAreLeftOut()
        {
            // An empty FF data store with a single field device at address 20.
            SnapshotDataStore snapshot = Fdh1SnapshotHelper.CreateEmptyDatastore(FieldbusTypeEnum.FF, "Segment 1", Guid.NewGuid());
            snapshot.Segment.Nodes.CreateNodes(1);
            snapshot.Segment.Nodes.Fielddevice[0].Address = 20;
            // Each node record begins with this many header bytes, the address first.
            const int nodeDataSize = 8;
            var data = new List<byte>();
            // Address 33 has no field device in the snapshot.
            foreach (byte address in new byte[] { 20, 33 })
            {
                data.AddRange(new byte[] { address, 0, 9, 2, 0, 0, 0, 0 });   // address, divider, unknown range (4 V), two shots
                U16(data, 100);
                U16(data, 100);
                // Each record goes on with two 16-bit values of 100 and then 200 zero bytes.
                data.AddRange(new byte[200]);
            }

            Fdh1ScopeDataReader.ReadSnapshotScopeData(snapshot, Resources(), nodeDataSize, data.ToArray());

            FieldDeviceDataStore device = snapshot.Segment.Nodes.GetFieldDevice(20);
            Assert.Equal(OsciRecordState.ReadOk, device.OsciRecordState);
            // The start record is kept as XML text; parsed back, its amplitude of 8 is twice the 4
            // V range.
            Assert.Equal(8.0, new OscilloscopeData(Xml(device.OsciRecordStart)).Amplitude);  // +/- 4 V
            Assert.NotNull(device.OsciRecordEnd);
            // The record for 33 is dropped rather than creating a device.
            Assert.Null(snapshot.Segment.Nodes.GetFieldDevice(33));
        }

        private static System.Xml.XmlDocument Xml(string text)
        {
            var document = new System.Xml.XmlDocument();
            document.LoadXml(text);
            return document;
        }
    }
}

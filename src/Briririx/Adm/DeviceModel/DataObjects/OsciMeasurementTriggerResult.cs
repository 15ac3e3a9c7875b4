/*
 * Names oscilloscope measurement alarm and warning trigger results as combinable bits in one int.
 * Each of the 14 members owns one bit from 0x0001 to 0x2000, in warning/alarm pairs where the
 * alarm sits one bit above its warning. The low byte covers segment signal, noise and jitter
 * levels. Bits 0x0100 to 0x2000 cover field device and coupler events, whose label texts take an
 * address through a {0} placeholder.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// With [Flags], ToString on a combined value lists member names; for example, 0x0003 gives
    /// both SegmentSignalLevelLowWarning and SegmentSignalLevelLowAlarm. No member has the value 0,
    /// so 0 prints as "0".
    /// </summary>
    [Flags]
    public enum OsciMeasurementTriggerResult : int
    {
        /// <summary>
        /// The warnings together make 0x1555 (0x0001, 0x0004, 0x0010 … 0x1000) and the alarms
        /// 0x2AAA, the bit above each warning. So value &amp; 0x2AAA is nonzero exactly when some
        /// alarm is set.
        /// </summary>
        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentSignalLevelLowWarning.Label", "053fec7f-36ee-4540-85d5-99bf7e6c2a3d", "Segment Signal Level Low Maintenance Required event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentSignalLevelLowWarning = 0x0001,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentSignalLevelLowAlarm.Label", "1096f797-58d2-40fb-ab52-ad08209c5775", "Segment Signal Level Low Out of Specification event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentSignalLevelLowAlarm = 0x0002,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentSignalLevelHighWarning.Label", "f9e5be94-c083-46d1-97dc-ef8a472be7c6", "Segment Signal Level High Maintenance Required event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentSignalLevelHighWarning = 0x0004,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentSignalLevelHighAlarm.Label", "ceb4608e-9173-49f8-8855-66d000e47a0f", "Segment Signal Level High Out of Specification event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentSignalLevelHighAlarm = 0x0008,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentNoiseLevelHighWarning.Label", "741a89bf-e073-439e-8bda-8830ac0cd271", "Segment Noise Level Maintenance Required event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentNoiseLevelHighWarning = 0x0010,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentNoiseLevelHighAlarm.Label", "2bd43c44-7641-4ca0-9077-2ab2727eed20", "Segment Noise Level Out of Specification event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentNoiseLevelHighAlarm = 0x0020,

        /// <summary>
        /// The noise and jitter texts name no Low or High direction, unlike the signal-level texts.
        /// </summary>
        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentJitterLevelHighWarning.Label", "4525703a-eb53-4759-a765-f39328420adc", "Segment Jitter Level Maintenance Required event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentJitterLevelHighWarning = 0x0040,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.SegmentJitterLevelHighAlarm.Label", "24cc90b6-bc71-48e1-961e-7ed260503b06", "Segment Jitter Level Out of Specification event", "Oscilloscope measurement alarm/warnings detection trigger result")]
        SegmentJitterLevelHighAlarm = 0x0080,

        /// <summary>
        /// From here on every label text holds {0}. For example, formatting
        /// NodeSignalLevelLowAlarm's text with 12 gives "... Out of Specification event caused by
        /// address 12". The segment texts above have no placeholder, and string formatting ignores
        /// an extra argument passed to them.
        /// </summary>
        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.NodeSignalLevelLowWarning.Label", "039641b6-591c-4544-85af-20aa95ea1872", "Field Device Signal Level Low Maintenance Required event caused by address {0}", "Oscilloscope measurement alarm/warnings detection trigger result")]
        NodeSignalLevelLowWarning = 0x0100,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.NodeSignalLevelLowAlarm.Label", "8c8657c2-a471-471f-a541-a7da397fb43c", "Field Device Signal Level Low Out of Specification event caused by address {0}", "Oscilloscope measurement alarm/warnings detection trigger result")]
        NodeSignalLevelLowAlarm = 0x0200,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.NodeSignalLevelHighWarning.Label", "339f1fec-5175-4f60-b251-2e04dd9f5f45", "Field Device Signal Level High Maintenance Required event caused by address {0}", "Oscilloscope measurement alarm/warnings detection trigger result")]
        NodeSignalLevelHighWarning = 0x0400,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.NodeSignalLevelHighAlarm.Label", "e96ec7b6-2f06-44a3-9f86-ead5f818279e", "Field Device Signal Level High Out of Specification event caused by address {0}", "Oscilloscope measurement alarm/warnings detection trigger result")]
        NodeSignalLevelHighAlarm = 0x0800,

        /// <summary>
        /// The coupler pair takes the top two bits, 0x1000 and 0x2000, so a new member would start
        /// at 0x4000 to keep one bit per member.
        /// </summary>
        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.NodeCouplerWarning.Label", "9590b87c-283c-4479-a39d-0071bb2c386d", "Fieldbus Coupler Maintenance Required event caused by address {0}", "Oscilloscope measurement alarm/warnings detection trigger result")]
        NodeCouplerWarning = 0x1000,

        [EnumEntryLabelAttribute("Briririx.Adm.DeviceModel", "Oscilloscope.MeasurementTriggerResults.NodeCouplerAlarm.Label", "39eac9d3-2a9d-4b32-bb6d-a1b6d221ccf2", "Fieldbus Coupler Out of Specification event caused by address {0}", "Oscilloscope measurement alarm/warnings detection trigger result")]
        NodeCouplerAlarm = 0x2000
    }
}

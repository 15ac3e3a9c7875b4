/*
 * Builds a relay output report for up to four segments and derives one byte of DIP switch settings
 * from their measured limits. SetSegment takes one commissioning snapshot per segment. It stores
 * that segment's number and tag in the report and records its signal level, noise and jitter
 * limits in four per-segment arrays. GenerateDipSwitchesSettings folds each array into a single
 * minimum or maximum and picks a band for each quantity. It then ORs the band bits, together with
 * the fieldbus type and redundancy from the report's system data, into SegmentData.DipSwitches.
 * Reset replaces the report and refills the arrays with sentinels, so a new report starts from
 * there.
 */
using System;
using Briririx.DataTypes;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.RelayOutputReport;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning
{
    public class RelayOutputReportWriter
    {
        private ROReport _relayOutputReport;
        /// <summary>
        /// These four arrays hold one entry per segment index 0..3. Entries of segments never
        /// passed to SetSegment keep the infinity sentinels written by Reset, so they never win the
        /// min or max taken in GenerateDipSwitchesSettings.
        /// </summary>
        private double[] _signalLevelLo = new double[4];
        private double[] _signalLevelHi = new double[4];
        private double[] _noise = new double[4];
        private double[] _jitter = new double[4];

        public RelayOutputReportWriter()
        {
            // Reset is what creates the report object, so every other member can rely on
            // _relayOutputReport existing.
            Reset();
        }

        /// <summary>
        /// The five enums occupy separate bits of the settings byte: 0x80 fieldbus type, 0x40
        /// redundancy, 0x30 signal level, 0x0C noise and 0x03 jitter. Their zero values (FF,
        /// Redundant and the narrowest bands) set no bit, so a byte of 0x00 selects all of them.
        /// </summary>
        private enum DipSwitchesFieldbusType: byte
        {
            FF = 0x00,
            PA = 0x80,
        }

        private enum DipSwitchesRedundancy: byte
        {
            Redundant = 0x00,
            NonRedundant = 0x40,
        }

        private enum DipSwitchesSignalLevel: byte
        {
            From600To1100mV = 0x00,
            From500To1200mV = 0x20,
            From400To1300mV = 0x10,
            From300To1400mV = 0x30,
        }

        private enum DipSwitchesNoise: byte
        {
            To50mV = 0x00,
            To100mV = 0x08,
            To150mV = 0x04,
            To200mV = 0x0C,
        }

        private enum DipSwitchesJitter: byte
        {
            To1600ns = 0x00,
            To2400ns = 0x02,
            To3200ns = 0x01,
            To4000ns = 0x03,
        }

        public void SetSegment(SnapshotDataStore store)
        {
            DbC.RequireParameterNotNull(this, store);
            DbC.Require(this, store.IsCommissioningRun,"Snapshot was not created by a Commissioning run");

            // Segment numbers 1..4 map to indices 0..3. Because segmentID is unsigned, a number of
            // 0 wraps it to uint.MaxValue; the check below adds 1, which wraps back to 0, so that
            // case is still rejected.
            uint segmentID = Convert.ToUInt32(store.Segment.Nr) - 1;

            DbC.Require(this, ((segmentID + 1) >= 1) &&
                              ((segmentID + 1) <= 4),
                              "Segment ID is out of range!");

            // Setting the same segment again replaces its entry and its limits rather than
            // combining them.
            _relayOutputReport.SegmentData.Segment[segmentID] = new CTSegment();
            _relayOutputReport.SegmentData.Segment[segmentID].Number = segmentID+1;
            _relayOutputReport.SegmentData.Segment[segmentID].Tag = store.Segment.TAG;
            // Only the low maintenance limit of the minimum signal level is kept, and only the
            // high maintenance limits of the other three quantities, because these are the edges
            // compared against the bands.
            _signalLevelLo[segmentID] = store.Quality.D_H1_SIGNAL_LEVEL_MIN.Item.MaintenanceLo;
            _signalLevelHi[segmentID] = store.Quality.D_H1_SIGNAL_LEVEL_MAX.Item.MaintenanceHi;
            _noise[segmentID] = store.Quality.D_H1_NOISE_LEVEL.Item.MaintenanceHi;
            _jitter[segmentID] = store.Quality.D_H1_JITTER_LEVEL.Item.MaintenanceHi;
        }

        public void Reset()
        {
            _relayOutputReport = CreateROReport();

            SetDoubleValues(ref _signalLevelLo,  double.PositiveInfinity);
            SetDoubleValues(ref _signalLevelHi,  double.NegativeInfinity);
            SetDoubleValues(ref _noise, double.NegativeInfinity);
            SetDoubleValues(ref _jitter, double.NegativeInfinity);
        }

        /// <summary>
        /// Reads the fieldbus type and redundancy from SystemData, so these must be set first
        /// through FieldbusType and IsRedundant. It also overwrites the three Limit fields on every
        /// call. Example: PA, non-redundant, lowest signal limit 450, highest 1250, noise 120 and
        /// jitter 2.0 give 0x80|0x40|0x10|0x04|0x02 = 0xD6. With no segment set, the sentinels
        /// select the narrowest band for all three measured quantities.
        /// </summary>
        public void GenerateDipSwitchesSettings()
        {
            byte settings = 0x00;
            SetFieldbusTypeSwitch(ref settings);
            SetRedundancySwitch(ref settings);
            SetSignalLevelSwitch(ref settings, GetDoubleMin(_signalLevelLo), GetDoubleMax(_signalLevelHi));
            SetNoiseSwitch(ref settings, GetDoubleMax(_noise));
            SetJitterSwitch(ref settings, GetDoubleMax(_jitter));

            _relayOutputReport.SegmentData.DipSwitches = settings;
        }

        #region private methods

        private ROReport CreateROReport()
        {
            ROReport relayOutputReport = new ROReport();
            relayOutputReport.SystemData = new ROReportSystemData();
            relayOutputReport.SegmentData = new ROReportSegmentData();
            // The fixed length of four matches the index range checked in SetSegment; entries stay
            // null until their segment is set.
            relayOutputReport.SegmentData.Segment = new CTSegment[4];
            relayOutputReport.ReportRevision = 1;

            return relayOutputReport;
        }

        private void SetDoubleValues(ref double[] values, double value)
        {
            DbC.RequireParameterNotNull(this, values);

            for (int i=0;i<values.Length;i++)
                values[i] = value;
        }

        /// <summary>
        /// Starting from positive infinity, an array holding only sentinels returns positive
        /// infinity; GetDoubleMax mirrors this with negative infinity.
        /// </summary>
        private double GetDoubleMin(double[] values)
        {
            double min = double.PositiveInfinity;
            foreach(double value in values)
                min = Math.Min(min,value);

            return min;
        }

        private double GetDoubleMax(double[] values)
        {
            double max = double.NegativeInfinity;
            foreach(double value in values)
                max = Math.Max(max,value);

            return max;
        }

        private void SetFieldbusTypeSwitch(ref byte settings)
        {
            // A fieldbus type other than these two cases leaves bit 0x80 clear, which reads the
            // same as FF.
            switch(_relayOutputReport.SystemData.D_FIELDBUS_TYPE)
            {
            case STEFieldbusType.PROFIBUS_PA:
                settings |= (byte)DipSwitchesFieldbusType.PA;
                break;
            case STEFieldbusType.FOUNDATION_FIELDBUS:
                settings |= (byte)DipSwitchesFieldbusType.FF;
                break;
            default:
                break;
            }
        }

        private void SetRedundancySwitch(ref byte settings)
        {
            if (_relayOutputReport.SystemData.D_BOARD_RED == STERedundancyType.REDUNDANT)
            {
                settings |= (byte)DipSwitchesRedundancy.Redundant;
            }
            else
            {
                settings |= (byte)DipSwitchesRedundancy.NonRedundant;
            }
        }

        /// <summary>
        /// Bands are tried from narrowest to widest, and the first band containing both limits
        /// wins. Example: lo 650 and hi 1150 fail the first test because 1150 &gt; 1100, then pass
        /// the second, giving From500To1200 (0x20). Any pair that fails the third test gets the
        /// widest band, even if it lies outside 300..1400.
        /// </summary>
        private void SetSignalLevelSwitch(ref byte settings, double signalLevelLo, double signalLevelHi)
        {
            if ((signalLevelLo >= 600) && (signalLevelHi <= 1100))
            {
                settings |= (byte)DipSwitchesSignalLevel.From600To1100mV;
                _relayOutputReport.SegmentData.LimitSignalLevel = STELimitSignalLevel.From600To1100;
            }
            else if ((signalLevelLo >= 500) && (signalLevelHi <= 1200))
            {
                settings |= (byte)DipSwitchesSignalLevel.From500To1200mV;
                _relayOutputReport.SegmentData.LimitSignalLevel = STELimitSignalLevel.From500To1200;
            }
            else if ((signalLevelLo >= 400) && (signalLevelHi <= 1300))
            {
                settings |= (byte)DipSwitchesSignalLevel.From400To1300mV;
                _relayOutputReport.SegmentData.LimitSignalLevel = STELimitSignalLevel.From400To1300;
            }
            else
            {
                settings |= (byte)DipSwitchesSignalLevel.From300To1400mV;
                _relayOutputReport.SegmentData.LimitSignalLevel = STELimitSignalLevel.From300To1400;
            }
        }

        /// <summary>
        /// Bounds are inclusive: 100 selects To100mV, 100.1 selects To150mV, and anything above 150
        /// selects To200mV.
        /// </summary>
        private void SetNoiseSwitch(ref byte settings, double noise)
        {
            if (noise <= 50)
            {
                settings |= (byte)DipSwitchesNoise.To50mV;
                _relayOutputReport.SegmentData.LimitNoise = STELimitNoise.To50mV;
            }
            else if (noise <= 100)
            {
                settings |= (byte)DipSwitchesNoise.To100mV;
                _relayOutputReport.SegmentData.LimitNoise = STELimitNoise.To100mV;
            }
            else if (noise <= 150)
            {
                settings |= (byte)DipSwitchesNoise.To150mV;
                _relayOutputReport.SegmentData.LimitNoise = STELimitNoise.To150mV;
            }
            else
            {
                settings |= (byte)DipSwitchesNoise.To200mV;
                _relayOutputReport.SegmentData.LimitNoise = STELimitNoise.To200mV;
            }
        }

        /// <summary>
        /// Jitter is compared against 1.6, 2.4 and 3.2 with inclusive bounds, and any larger value
        /// selects To4000ns.
        /// </summary>
        private void SetJitterSwitch(ref byte settings, double jitter)
        {
            if (jitter <= 1.6)
            {
                settings |= (byte)DipSwitchesJitter.To1600ns;
                _relayOutputReport.SegmentData.LimitJitter = STELimitJitter.To1600ns;
            }
            else if (jitter <= 2.4)
            {
                settings |= (byte)DipSwitchesJitter.To2400ns;
                _relayOutputReport.SegmentData.LimitJitter = STELimitJitter.To2400ns;
            }
            else if (jitter <= 3.2)
            {
                settings |= (byte)DipSwitchesJitter.To3200ns;
                _relayOutputReport.SegmentData.LimitJitter = STELimitJitter.To3200ns;
            }
            else
            {
                settings |= (byte)DipSwitchesJitter.To4000ns;
                _relayOutputReport.SegmentData.LimitJitter = STELimitJitter.To4000ns;
            }
        }

        #endregion

        #region public properties
        public ROReport RelayOutputReport
        {
            get   { return _relayOutputReport;  }
        }

        /// <summary>
        /// Each read builds a new container holding a one-element array with the current report.
        /// DipSwitches in it holds whatever GenerateDipSwitchesSettings last wrote.
        /// </summary>
        public RelayOutputContainer SerializableReport
        {
            get
            {
                RelayOutputContainer reportContainer = new RelayOutputContainer();
                reportContainer.RelayOutputReport = new ROReport[1]{_relayOutputReport};

                return reportContainer;
            }
        }

        public string DtmRevision
        {
            get   { return _relayOutputReport.DtmRevision;  }
            set   { _relayOutputReport.DtmRevision = value; }
        }

        public bool IsMobile
        {
            get   { return _relayOutputReport.DeviceType == STEDeviceType.MOBILE; }
            set   { _relayOutputReport.DeviceType = value ? STEDeviceType.MOBILE : STEDeviceType.STATIONARY; }
        }

        public string SerialNumber
        {
            get   { return _relayOutputReport.SerialNumber;  }
            set   { _relayOutputReport.SerialNumber = value; }
        }

        public string SoftwareRevision
        {
            get   { return _relayOutputReport.SoftwareRevision;  }
            set   { _relayOutputReport.SoftwareRevision = value; }
        }

        /// <summary>
        /// The report stores the date as a string. Each get converts it to local time through
        /// SnapshotReader, and each set stores an ISO date string.
        /// </summary>
        public DateTime Date
        {
            get   { return SnapshotReader.ConvertToLocalTime(_relayOutputReport.Date); }
            set   { _relayOutputReport.Date= SnapshotReader.ConvertToIsoDateString(value); }
        }

        /// <summary>
        /// The id is stored as text and parsed on every read, so the getter throws unless a valid
        /// Guid string was stored.
        /// </summary>
        public Guid Id
        {
            get   { return new Guid(_relayOutputReport.Id); }
            set   { _relayOutputReport.Id = value.ToString(); }
        }

        /// <summary>
        /// Only FOUNDATION_FIELDBUS reads as FF; any other stored type reads as PA. The setter
        /// writes PROFIBUS_PA for every value other than FF.
        /// </summary>
        public FieldbusTypeEnum FieldbusType
        {
            get   { return _relayOutputReport.SystemData.D_FIELDBUS_TYPE == STEFieldbusType.FOUNDATION_FIELDBUS ? FieldbusTypeEnum.FF : FieldbusTypeEnum.PA; }
            set   { _relayOutputReport.SystemData.D_FIELDBUS_TYPE = value == FieldbusTypeEnum.FF ? STEFieldbusType.FOUNDATION_FIELDBUS : STEFieldbusType.PROFIBUS_PA; }
        }

        public bool IsRedundant
        {
            get   { return _relayOutputReport.SystemData.D_BOARD_RED == STERedundancyType.REDUNDANT; }
            set   { _relayOutputReport.SystemData.D_BOARD_RED = value ? STERedundancyType.REDUNDANT : STERedundancyType.NON_REDUNDANT; }
        }

        #endregion
    }
}

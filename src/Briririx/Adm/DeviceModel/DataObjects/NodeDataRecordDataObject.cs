#region Using Directives

using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;

using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Packs and unpacks one node record as a flat ushort array whose length selects the layout: 8
    /// words for the base set, 14 with the history values and 18 with the coupler counters as well.
    /// </summary>
    [TreenodeCommContextAttribute("Area", "Node")]
    public class NodeDataRecordDataObject : SimpleRecordDataObjectBase
    {
        #region Static constants

        /// <summary>
        /// Word positions inside the record array; they fix the layout on the wire, so they must
        /// not be renumbered or reordered.
        /// </summary>
        private const int D_NODE_ADDRESS_INDEX = 0;
        private const int D_NODE_STATUS_INDEX = 1;
        private const int D_NODE_LIVE_LIST_APPEARANCES_INDEX = 2;
        private const int D_NODE_FF_TOKEN_MISSES_INDEX = 3;
        private const int D_NODE_POLARITY_INDEX = 4;
        private const int D_NODE_SIGNAL_LEVEL_INDEX = 5;
        private const int D_NODE_NOISE_LEVEL_INDEX = 6;
        private const int D_NODE_JITTER_LEVEL_INDEX = 7;

        /// <summary>
        /// The 32-bit frame counters take two words each, high word first, which is why the history
        /// block runs to word 13.
        /// </summary>
        private const int D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT_INDEX = 8;
        private const int D_NODE_FF_PT_FRAMES_BM_HIS_ACT_HIGH_INDEX = 9;
        private const int D_NODE_FF_PT_FRAMES_BM_HIS_ACT_LOW_INDEX = 10;

        private const int D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST_INDEX = 11;
        private const int D_NODE_FF_PT_FRAMES_BM_HIS_LAST_HIGH_INDEX = 12;
        private const int D_NODE_FF_PT_FRAMES_BM_HIS_LAST_LOW_INDEX = 13;

        private const int D_NODE_COUPLER_FRAMES_INDEX = 14;
        private const int D_NODE_COUPLER_FRAMES_GOOD_INDEX = 15;
        private const int D_NODE_COUPLER_FRAMES_WARNING_INDEX = 16;
        private const int D_NODE_COUPLER_FRAMES_ALARM_INDEX = 17;

        /// <summary>
        /// Array lengths for the three layouts; every larger layout keeps all words of the smaller
        /// one at the same positions.
        /// </summary>
        private const int NUMBER_OF_PARAMETERS_V3_CONST = 8;
        private const int NUMBER_OF_PARAMETERS_V5_CONST = 14;

        private const int NUMBER_OF_PARAMETERS_V6_CONST = 18;

        #endregion

        /// <summary>
        /// The Node Address.
        /// </summary>
        [NoConstraints]
        public U8DataObject D_NODE_ADDRESS;

        /// <summary>
        /// The Node Status.
        /// </summary>
        [NoConstraints]
        public U16DataObject D_NODE_STATUS;

        /// <summary>
        /// The number of appearances of the node in the live list of the network.
        /// </summary>
        [NoConstraints]
        public U16DataObject D_NODE_LIVE_LIST_APPEARANCES;

        /// <summary>
        /// The FF token misses per node.
        /// </summary>
        [NoConstraints, Dependency(typeof(ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
        public U16DataObject D_NODE_FF_TOKEN_MISSES;

        /// <summary>
        /// Defines the polarity for Profibus PA or MBP IS devices.
        /// Default value is set to unknown defined by ConstantEnumerationDefaultAttribute with 255 (TYPE_U8).
        /// Needs the use of the non extendable enumeration interface called GenericNonExtendableEnumerationDataObject`1.
        /// </summary>
        [NoConstraints, ConstantEnumerationDefaultAttribute(255)]
        public GenericNonExtendableEnumerationDataObject<NodePolarityEnumList.NodePolarityEnum> D_NODE_POLARITY;

		/// <summary>
		/// Signal levels are received from the node as percent and passed to subscribing screens.
		/// </summary>
		[NoConstraints,ConstantDeviceFilterAttribute(typeof(U16ToDouble))]
		public DoubleDataObject D_NODE_SIGNAL_LEVEL;
		
		/// <summary>
		/// Noise levels are received from the node as percent and passed to subscribing screens.
		/// </summary>
		[NoConstraints,ConstantDeviceFilterAttribute(typeof(U16ToDouble))]
		public DoubleDataObject D_NODE_NOISE_LEVEL;
		
        /// <summary>
        /// Jitter levels are received from the node as percent and passed to subscribing screens.
        /// Level is received as decimal percent, so it gets divided by 10 are getting "percent".
        /// "percent" are scaled from 0% to 100% to 0.00 to 10.00 written to the UI and passed to subscribing screens.
        /// </summary>
        [NoConstraints, ConstantDeviceFilterAttribute(0, typeof(U16ToDouble)), ConstantDeviceFilterAttribute(1, typeof(DoubleScaler), 0.1d, 1)]
        public DoubleDataObject D_NODE_JITTER_LEVEL;

        #region Extended

        /// <summary>
        /// The FF token misses per node for the device history in active run
        /// without existent values!
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(1UL), NoConstraints]
        public U16DataObject D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT;

        /// <summary>
        /// The count of transmitted data frames in active run -
        /// without existent values!
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(1UL), NoConstraints]
        public U32DataObject D_NODE_FF_PT_FRAMES_BM_HIS_ACT;

        /// <summary>
        /// The FF token misses per node for the device history in
        /// the last run without existent values!
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(1UL), NoConstraints]
        public U16DataObject D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST;

        /// <summary>
        /// The count of transmitted data frames last run
        /// without existent values!
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(1UL), NoConstraints]
        public U32DataObject D_NODE_FF_PT_FRAMES_BM_HIS_LAST;

        #region Coupler

        /// <summary>
        /// The Transferred H1 Frames Number.
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(2UL), NoConstraints]
        public U16DataObject D_NODE_COUPLER_FRAMES;

        /// <summary>
        /// The Good Transferred H1 Frames Number.
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(2UL), NoConstraints]
        public U16DataObject D_NODE_COUPLER_FRAMES_GOOD;

        /// <summary>
        /// The Transferred H1 Frames Number for Warning status.
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(2UL), NoConstraints]
        public U16DataObject D_NODE_COUPLER_FRAMES_WARNING;

        /// <summary>
        /// The Transferred H1 Frames Number for Alarm status.
        /// </summary>
        [VirtualDeviceParameter, RequiredCapabilities(2UL), NoConstraints]
        public U16DataObject D_NODE_COUPLER_FRAMES_ALARM;

        #endregion
        #endregion

        /// <summary>
        /// The getter builds the array from the current device values, and the setter spreads a
        /// received array back over the fields.
        /// </summary>
        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Layout choice rests only on the applicability of one field per block, so the
                // other fields of a block are taken to share that applicability.
                bool hasExtendedValues = D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.IsApplicable;
                bool hasCouplerValues = D_NODE_COUPLER_FRAMES.IsApplicable;

                ushort[] values;

                // Coupler values are tested first and get the 18-word layout, which also has room
                // for the history words at 8 to 13.
                if (hasCouplerValues)
                {
                    values = new ushort[NUMBER_OF_PARAMETERS_V6_CONST];
                }
                else if (hasExtendedValues)
                {
                    values = new ushort[NUMBER_OF_PARAMETERS_V5_CONST];
                }
                else
                {
                    values = new ushort[NUMBER_OF_PARAMETERS_V3_CONST];
                }

                values[D_NODE_ADDRESS_INDEX] = ((U8Value)D_NODE_ADDRESS.DeviceValue).Value;
                values[D_NODE_STATUS_INDEX] = ((U16Value)D_NODE_STATUS.DeviceValue).Value;
                values[D_NODE_LIVE_LIST_APPEARANCES_INDEX] = ((U16Value)D_NODE_LIVE_LIST_APPEARANCES.DeviceValue).Value;

                // if not FF supported (FF device History not supported at null)
                values[D_NODE_FF_TOKEN_MISSES_INDEX] = ((U16Value)D_NODE_FF_TOKEN_MISSES.DeviceValue).Value;

                // Polarity is taken from the I32 device value and cast down to ushort, matching
                // the I32Value written by the setter.
                values[D_NODE_POLARITY_INDEX] = (ushort)((I32Value)D_NODE_POLARITY.DeviceValue).Value;
                // Signal, noise and jitter read the raw U16 device value, before the filters that
                // turn it into a double.
                values[D_NODE_SIGNAL_LEVEL_INDEX] = ((U16Value)D_NODE_SIGNAL_LEVEL.DeviceValue).Value;
                values[D_NODE_NOISE_LEVEL_INDEX] = ((U16Value)D_NODE_NOISE_LEVEL.DeviceValue).Value;
                values[D_NODE_JITTER_LEVEL_INDEX] = ((U16Value)D_NODE_JITTER_LEVEL.DeviceValue).Value;

                // If coupler values apply but history values do not, words 8 to 13 stay zero in
                // the 18-word array.
                if (hasExtendedValues)
                {
                    values[D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT_INDEX] = ((U16Value)D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.DeviceValue).Value;
                    values[D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST_INDEX] = ((U16Value)D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.DeviceValue).Value;

                    // Splits each 32-bit counter, for example 0x00012345 becomes 0x0001 at the
                    // high index and 0x2345 at the low index.
                    U32Value val = (U32Value)D_NODE_FF_PT_FRAMES_BM_HIS_ACT.DeviceValue;
                    values[D_NODE_FF_PT_FRAMES_BM_HIS_ACT_HIGH_INDEX] = BitShifter.HiWord(val.Value);
                    values[D_NODE_FF_PT_FRAMES_BM_HIS_ACT_LOW_INDEX] = BitShifter.LoWord(val.Value);

                    val = (U32Value)D_NODE_FF_PT_FRAMES_BM_HIS_LAST.DeviceValue;
                    values[D_NODE_FF_PT_FRAMES_BM_HIS_LAST_HIGH_INDEX] = BitShifter.HiWord(val.Value);
                    values[D_NODE_FF_PT_FRAMES_BM_HIS_LAST_LOW_INDEX] = BitShifter.LoWord(val.Value);
                }

                if (hasCouplerValues)
                {
                    values[D_NODE_COUPLER_FRAMES_INDEX] = ((U16Value)D_NODE_COUPLER_FRAMES.DeviceValue).Value;
                    values[D_NODE_COUPLER_FRAMES_GOOD_INDEX] = ((U16Value)D_NODE_COUPLER_FRAMES_GOOD.DeviceValue).Value;
                    values[D_NODE_COUPLER_FRAMES_WARNING_INDEX] = ((U16Value)D_NODE_COUPLER_FRAMES_WARNING.DeviceValue).Value;
                    values[D_NODE_COUPLER_FRAMES_ALARM_INDEX] = ((U16Value)D_NODE_COUPLER_FRAMES_ALARM.DeviceValue).Value;
                }

                return new U16ArrayValue(values);
            }

            // The setter reads the first 8 words without a length check, so a shorter array throws
            // IndexOutOfRangeException.
            set
            {
                U16ArrayValue val = (U16ArrayValue)value;
                ushort[] values = val.Value;

                // The address is a U8, so only the low byte of word 0 is kept.
                D_NODE_ADDRESS.DeviceValue = new U8Value((byte)values[D_NODE_ADDRESS_INDEX]);
                D_NODE_STATUS.DeviceValue = new U16Value(values[D_NODE_STATUS_INDEX]);
                D_NODE_LIVE_LIST_APPEARANCES.DeviceValue = new U16Value(values[D_NODE_LIVE_LIST_APPEARANCES_INDEX]);

                // if not FF supported (FF device History not supported at null)
                D_NODE_FF_TOKEN_MISSES.DeviceValue = new U16Value(values[D_NODE_FF_TOKEN_MISSES_INDEX]);

                // Polarity is written as an I32Value to suit the enumeration object.
                D_NODE_POLARITY.DeviceValue = new I32Value(values[D_NODE_POLARITY_INDEX]);
                D_NODE_SIGNAL_LEVEL.DeviceValue = new U16Value(values[D_NODE_SIGNAL_LEVEL_INDEX]);
                D_NODE_NOISE_LEVEL.DeviceValue = new U16Value(values[D_NODE_NOISE_LEVEL_INDEX]);
                D_NODE_JITTER_LEVEL.DeviceValue = new U16Value(values[D_NODE_JITTER_LEVEL_INDEX]);

                // A length between 9 and 13 fails the contract check, so history values are only
                // read from a complete block.
                if (values.Length > NUMBER_OF_PARAMETERS_V3_CONST)
                {
                    DbC.Require(this, values.Length >= NUMBER_OF_PARAMETERS_V5_CONST, "Invalid data length (more than V3 but less than V5)");

                    D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT.DeviceValue = new U16Value(values[D_NODE_FF_TOKEN_MISSES_BM_HIS_ACT_INDEX]);
                    D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST.DeviceValue = new U16Value(values[D_NODE_FF_TOKEN_MISSES_BM_HIS_LAST_INDEX]);

                    // Puts high and low words back together, the reverse of the split done in the
                    // getter.
                    D_NODE_FF_PT_FRAMES_BM_HIS_ACT.DeviceValue = new U32Value(BitShifter.MakeDWord(values[D_NODE_FF_PT_FRAMES_BM_HIS_ACT_HIGH_INDEX], values[D_NODE_FF_PT_FRAMES_BM_HIS_ACT_LOW_INDEX]));
                    D_NODE_FF_PT_FRAMES_BM_HIS_LAST.DeviceValue = new U32Value(BitShifter.MakeDWord(values[D_NODE_FF_PT_FRAMES_BM_HIS_LAST_HIGH_INDEX], values[D_NODE_FF_PT_FRAMES_BM_HIS_LAST_LOW_INDEX]));
                }

                // A length between 15 and 17 fails the contract check; an array of exactly 14
                // words leaves the coupler fields untouched.
                if (values.Length > NUMBER_OF_PARAMETERS_V5_CONST)
                {
                    DbC.Require(this, values.Length >= NUMBER_OF_PARAMETERS_V6_CONST, "Invalid data length (more than V5 but less than V6)");

                    D_NODE_COUPLER_FRAMES.DeviceValue = new U16Value(values[D_NODE_COUPLER_FRAMES_INDEX]);
                    D_NODE_COUPLER_FRAMES_GOOD.DeviceValue = new U16Value(values[D_NODE_COUPLER_FRAMES_GOOD_INDEX]);
                    D_NODE_COUPLER_FRAMES_WARNING.DeviceValue = new U16Value(values[D_NODE_COUPLER_FRAMES_WARNING_INDEX]);
                    D_NODE_COUPLER_FRAMES_ALARM.DeviceValue = new U16Value(values[D_NODE_COUPLER_FRAMES_ALARM_INDEX]);
                }
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void PerformDbCChecksSetRecordDeviceValue(ushort[] val)
        {
        }
    }
}

/*
 * Groups the transducer-block IO parameters of the device model as fields of one data object
 * container, whose attributes carry the metadata the data object framework reads. Binary,
 * temperature, humidity, buzzer, relay, common alarm, output source and on/off settings are each
 * exposed as a writable record field with a RefreshOnMonitoring context entry. Two more writable
 * fields, the binary MR and OOS maps, use nested bitfield record types. These pass the device's
 * 32-bit value through BitShifter.ReverseBits on read, and pass written values through the same
 * call before storing them. IO board info is declared as a device parameter without the writable
 * attribute.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.Communication;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using BrinoLin.BasicDataTypes;
using PrireLin.Infrastructure.Helper;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Services.ProtocolSpecific.FF;
using RefreshType = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// The Area context entry is set once on the class rather than on each field, while individual
    /// fields add their own context entries such as RefreshType.
    /// </summary>
    [TreenodeCommContext("Area", "DeviceIO_TB_Block")]
    public class TBIOParametersOfflineContainer : DataObjectContainerBase
    {
        #region Binary Input 1, 2, 3

        /// <summary>
        /// Binary input 1 settings
        /// </summary>       
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public BinaryInput1SettingsRecord BINARY_INPUT_1_SETTINGS;

        /// <summary>
        /// Binary input 2 settings
        /// </summary>       
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public BinaryInput1SettingsRecord BINARY_INPUT_2_SETTINGS;

        /// <summary>
        /// Binary input 3 settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARY_INPUT_SETTINGS", "057c857a-ed87-4b25-a89d-f275b9268434", @"Binary Input {0} Settings", @"Label Device Parameter BINARY_INPUT_3_SETTINGS", 3)]
        public BinaryInput3SettingsRecord BINARY_INPUT_3_SETTINGS;

        /// <summary>
        /// Binary input 4 settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARY_INPUT_SETTINGS", "a1e0150e-a6b9-43f8-bb17-172583c9bbfe", @"Binary Input {0} Settings", @"Label Device Parameter BINARY_INPUT_4_SETTINGS", 4)]
        public BinaryInput3SettingsRecord BINARY_INPUT_4_SETTINGS;

        /// <summary>
        /// Binary input 5 settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARY_INPUT_SETTINGS", "3e233cbf-2082-4d10-92f1-605a3b853983", @"Binary Input {0} Settings", @"Label Device Parameter BINARY_INPUT_5_SETTINGS", 5)]
        public BinaryInput3SettingsRecord BINARY_INPUT_5_SETTINGS;

        /// <summary>
        /// Binary input 6 settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.BINARY_INPUT_SETTINGS", "6896fc15-586c-4381-9d81-142eb0bd7ac5", @"Binary Input {0} Settings", @"Label Device Parameter BINARY_INPUT_6_SETTINGS", 6)]
        public BinaryInput3SettingsRecord BINARY_INPUT_6_SETTINGS;

        #endregion

        #region Temp Input 1, 2

        /// <summary>
        /// Temp input 1 settings
        /// </summary>   
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public TempInputSettingsRecord TEMP_INPUT_1_SETTINGS;

        /// <summary>
        /// Temp input 2 settings
        /// </summary>   
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public TempInputSettingsRecord TEMP_INPUT_2_SETTINGS;

        /// <summary>
        /// TEMP INPUT INT_SETTINGS
        /// </summary>
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public TempInputIntSettingsRecord TEMP_INPUT_INT_SETTINGS;

        /// <summary>
        /// HUMIDITY INPUT INT_SETTINGS
        /// </summary>
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public HumidityInputIntSettingsRecord HUMIDITY_INPUT_INT_SETTINGS;

        #endregion

        #region Buzzer

        /// <summary>
        /// Buzzer settings
        /// </summary>   
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public BuzzerSettingsRecord BUZZER_SETTINGS;

        #endregion

        #region Relay Output 1, 2

        /// <summary>
        /// Relay output 1 settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public RelayOutputSettingsRecord RELAY_OUTPUT_1_SETTINGS;

        /// <summary>
        /// Relay output 2 settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public RelayOutputSettingsRecord RELAY_OUTPUT_2_SETTINGS;

        #endregion

        #region Common Alarm output
        /// <summary>
        /// Common Alarm output settings
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public CommonAlarmOutputSettingsRecord COMMON_ALARM_OUTPUT_SETTINGS;

        #endregion

        #region Output source

        /// <summary>
        /// Outout source
        /// </summary> 
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public OutputSourceSettingsRecord OUTPUT_SOURCE;

        #endregion

        #region On / Off Settings

        /// <summary>
        /// On / Off Input Setting
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public ON_OFF_SETTINGS_Record ON_OFF_SETTINGS_1;

        /// <summary>
        /// On / Off Input Setting
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public ON_OFF_SETTINGS_Record ON_OFF_SETTINGS_2;

        /// <summary>
        /// On / Off Input Setting
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public ON_OFF_SETTINGS_Record ON_OFF_SETTINGS_3;

        /// <summary>
        /// On / Off Input Setting
        /// </summary>  
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public ON_OFF_SETTINGS_Record ON_OFF_SETTINGS_4;

        #endregion

        #region BINARY_INPUT_MAP

        /// <summary>
        /// Backed by the nested FD_BINARY_MR_MAP_Record, so reads and writes of its device value go
        /// through the bit reversal defined there; like the settings records, it is writable and
        /// refreshed on monitoring.
        /// </summary>
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public FD_BINARY_MR_MAP_Record FD_BINARY_MR_MAP;

        /// <summary>
        /// Same attributes as FD_BINARY_MR_MAP, but backed by its own nested record type,
        /// FD_BINARY_OOS_MAP_Record, whose code is identical.
        /// </summary>
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", RefreshType.RefreshOnMonitoring)]
        public FD_BINARY_OOS_MAP_Record FD_BINARY_OOS_MAP;

        #endregion

        #region IO_BOARD_INFO

        /// <summary>
        /// Marked DeviceParameter rather than DeviceParameterWritable and given no RefreshType
        /// entry, unlike every other field in this container.
        /// </summary>
        [DeviceParameter]
        public IO_BOARD_INFO_Record IO_BOARD_INFO;

        #endregion

        /// <summary>
        /// Bitfield record over a 32-bit device value whose bits are named by FdBinaryMapEnum.
        /// </summary>
        public class FD_BINARY_MR_MAP_Record : VirtualBitfieldRecord
        {
            /// <summary>
            /// The base constructor receives the enum that names the bits and a fixed decorator
            /// list: writable in OOS block mode, and persistent. A new decorator array is built for
            /// each instance.
            /// </summary>
            public FD_BINARY_MR_MAP_Record() : base(typeof(FdBinaryMapEnum),
                                       new DataObjectDecoratorAttributeBase[]
                                       {
                                           new DAWritableInBlockModeAttribute(EBlockMode.OOS),
                                           new PersistentAttribute()
                                       })
            {
            }
            /// <summary>
            /// Overrides the device-side value, so the rest of the record sees the bits as produced
            /// by BitShifter.ReverseBits rather than as they are stored in the base.
            /// </summary>
            public override CoDIAValue RecordDeviceValue
            {
                get
                {
                    // Casts the base value to U32Value, passes its raw number through ReverseBits
                    // and wraps the result in a new U32Value, leaving the stored base value
                    // unchanged.
                    return new U32Value(BitShifter.ReverseBits(((base.RecordDeviceValue as BrinoLin.BasicDataTypes.U32Value).Value)));
                }
                set
                {
                    // Applies the same ReverseBits call to the incoming value before handing it to
                    // the base, so a value written here and then read back passes through
                    // ReverseBits twice.
                    base.RecordDeviceValue = new U32Value(BitShifter.ReverseBits((value as BrinoLin.BasicDataTypes.U32Value).Value));
                }
            }
        }

        /// <summary>
        /// Duplicate of FD_BINARY_MR_MAP_Record, with the same enum, decorators and bit handling; a
        /// change to one class does not reach the other.
        /// </summary>
        public class FD_BINARY_OOS_MAP_Record : VirtualBitfieldRecord
        {
            /// <summary>
            /// Same constructor arguments as the MR map: FdBinaryMapEnum names the bits, and a
            /// fresh decorator array marks the record writable in OOS block mode and persistent.
            /// </summary>
            public FD_BINARY_OOS_MAP_Record() : base(typeof(FdBinaryMapEnum),
                                       new DataObjectDecoratorAttributeBase[]
                                       {
                                           new DAWritableInBlockModeAttribute(EBlockMode.OOS),
                                           new PersistentAttribute()
                                       })
            {
            }
            /// <summary>
            /// Exposes the base value through BitShifter.ReverseBits, as the MR map record does.
            /// </summary>
            public override CoDIAValue RecordDeviceValue
            {
                get
                {
                    // Reads the base U32Value, reverses it and returns the result in a new
                    // U32Value.
                    return new U32Value(BitShifter.ReverseBits(((base.RecordDeviceValue as BrinoLin.BasicDataTypes.U32Value).Value)));
                }
                set
                {
                    // Reverses the incoming U32Value before storing it in the base, using the same
                    // transform as the getter.
                    base.RecordDeviceValue = new U32Value(BitShifter.ReverseBits((value as BrinoLin.BasicDataTypes.U32Value).Value));
                }
            }
        }
    }
}

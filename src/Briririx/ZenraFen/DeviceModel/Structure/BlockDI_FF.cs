/*
 * Describes the Foundation Fieldbus discrete input block (FB_DI) as a device model, with all
 * parameter behaviour declared through attributes rather than code. FBDIOnlineContainer lists the
 * block's parameters, and its Decorate override narrows the mode and channel choices it inherits
 * once base decoration has run. FBDI_DParameter and FBDI_OutParameter attach a discrete-state
 * enumeration, and for OUT_D also persistence and mode-based writability, to the Value member they
 * inherit. FBDI_SIMULATE_D_Record packs its five members into one five-byte device value and
 * unpacks them again.
 */
using System;
using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using Briririx.ZenraFen.DeviceModel.Structure;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services; using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
namespace Briririx.ZenraFen.DeviceModel.Structure
{
    using Services = PrireLin.Services;
    using ProtocolSpecific = PrireLin.Frameworks.DataObjects.ProtocolSpecific;

    namespace Container
    {
    /// <summary>
    /// Parameters here are plain fields, and the framework reads their behaviour from the
    /// attributes: label and help resources, device filters, refresh context, writability and the
    /// block modes in which writes are allowed.
    /// </summary>
    [DeviceModelOnlyContainer]
    [TreenodeCommContext("Area", "DeviceFB_DI")]
    public class FBDIOnlineContainer : ZenraFenFunctionBlock
    {
        

        #region Device Parameters
                
        /// <summary>
        /// FIELD_VALUE_D and PV_D carry no writable attribute, unlike OUT_D, whose type makes its
        /// Value persistent and writable only in OOS or Man.
        /// </summary>
        [DeviceParameter]
        public DataObjects.FBDI_DParameter FIELD_VALUE_D;

        [DeviceParameter]
        public DataObjects.FBDI_DParameter PV_D;

        [DeviceParameter]
        public DataObjects.FBDI_OutParameter OUT_D;
        
        // ---------------------------------------
        // FB_DI
        //////////////////////////////////////////

        [ConstantBitEnumerationEnum(typeof(Services.ProtocolSpecific.FF.EIoOpts), 0x0001)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.IO_OPTS", "fdc51af4-aba9-4a71-9f23-3873b8b68fec", "IO_OPTS", "FB_DI Device Parameter IO_OPTS")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.IO_OPTS.Help", "5b50868c-5b15-4aea-a50f-6e5c7a9a7dd2", "IO_OPTS", "Help FB_DI Device Parameter IO_OPTS")]
        [ConstantDeviceFilter(0, typeof(U16BitReverse))]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Online)]
        [DeviceParameterWritable]
        [ProtocolSpecific.FF.DAWritableInBlockMode(Services.ProtocolSpecific.FF.EBlockMode.OOS)]
        [Persistent]
        [ConstantDeviceFilter(1, typeof(U16ToU32))]
        [NoConstraints]
        public NonExtendableBitEnumerationDataObject IO_OPTS;

        /// <summary>
        /// The two device filters are ordered by their index arguments, 0 and 1: U16BitReverse,
        /// then U16ToU32. The mask argument combines 0x0008 and 0x0100 into 0x0108. Writes are
        /// allowed only while the block is in OOS.
        /// </summary>
        [ConstantBitEnumerationEnum(typeof(Services.ProtocolSpecific.FF.EStatusOpts), 0x0008 | 0x0100)]
        [DeviceParameterWritable]        
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.STATUS_OPTS.Help", "4273a83a-9e88-48e1-960e-12c8c01b86f1", "STATUS_OPTS", "Help FB_DI Device Parameter STATUS_OPTS")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Online)]
        [ProtocolSpecific.FF.DAWritableInBlockMode(Services.ProtocolSpecific.FF.EBlockMode.OOS)]
        [ConstantDeviceFilter(0, typeof(U16BitReverse))]
        [Persistent]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.STATUS_OPTS", "4021f3fa-baf5-4317-b774-57303d943e33", "STATUS_OPTS", "FB_DI Device Parameter STATUS_OPTS")]        
        [ConstantDeviceFilter(1, typeof(U16ToU32))]
        [NoConstraints]
        public NonExtendableBitEnumerationDataObject STATUS_OPTS;

        /// <summary>
        /// MinMaxConstraint, together with ConstantDoubleMin(0.0), rejects negative filter times.
        /// The device value is converted with FloatToDouble and shown in seconds.
        /// </summary>
        [ConstantDoubleMin(0.0)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.PV_FTIME.Help", "57c5bbcd-f84f-4c61-afc4-42507ca1505b", "PV_FTIME", "Help FB_DI Device Parameter PV_FTIME")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Online)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.PV_FTIME", "4366d360-1610-4ca6-9a71-0cd139ee2d7e", "PV_FTIME", "FB_DI Device Parameter PV_FTIME")]
        [ConstantUnit(UnitEnum.Second)]
        [DeviceParameterWritable]
        [ProtocolSpecific.FF.DAWritableInBlockMode(Services.ProtocolSpecific.FF.EBlockMode.OOS)]
        [Persistent]
        [ConstantDeviceFilter(typeof(FloatToDouble))]
        [Constraint(typeof(MinMaxConstraint))]
        public DoubleDataObject PV_FTIME;
        
        // ---------------------------------------
        // FB_DI - SIMULATE_D
        //////////////////////////////////////////

        [DeviceParameterWritable]
        public FBDI_SIMULATE_D_Record SIMULATE_D;
        
        
        #endregion
        

        /// <summary>
        /// base.Decorate must run first because it sets up the shared MODE_BLK behaviour. The
        /// statements after it then overwrite that setup for this block.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // Fb_DI                is fixed no changeable bit in MODE_BLK TG or NI
            // Fb_DI                not changeable permitted bit

            // Call Base decoration to init specific MODE_BLK behavior            
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // TARGET and NORMAL show only the OOS, Man and Auto bits. Other EBlockMode bits are
            // hidden from the choice.
            MODE_BLK.TARGET.SetVisibleMask((uint)(EBlockMode.OOS | EBlockMode.Man | EBlockMode.Auto), typeof(EBlockMode));
            MODE_BLK.NORMAL.SetVisibleMask((uint)(EBlockMode.OOS | EBlockMode.Man | EBlockMode.Auto), typeof(EBlockMode));
            // PERMITTED gets the same OOS|Man|Auto mask twice: once as a plain uint Default, and
            // once wrapped in U32Value as InitialVariantValue.
            MODE_BLK.PERMITTED.Default = (uint)(EBlockMode.OOS | EBlockMode.Man | EBlockMode.Auto);
            MODE_BLK.PERMITTED.InitialVariantValue = new U32Value((uint)(EBlockMode.OOS | EBlockMode.Man | EBlockMode.Auto));

            // FB_DI CHANNEL Enums mapping
            CHANNEL.SetVisibleItems(new Int32[] { 0x0001, 0x000B, 0x0069, 201 }, typeof(Structure.DataObjects.FBChannelEnum));
        }
                
    }
    }

    #region FB DI
    namespace DataObjects
    {
        #region FB_DI Specific Data Objects       
        /// <summary>
        /// The class has no body. ApplyTo adds DynamicEnumerationEnum(DS66_DiscreteStateEnum) to
        /// the Value member inherited from DS_66_Enum_DataObjectRecord, so Value is offered as a
        /// discrete state.
        /// </summary>
        [ApplyTo("Value", typeof(DynamicEnumerationEnumAttribute), typeof(DS66_DiscreteStateEnum))]
        public class FBDI_DParameter : ProtocolSpecific.FF.DS_66_Enum_DataObjectRecord {}
        
        /// <summary>
        /// Compared with FBDI_DParameter, this type also makes Value persistent and writable only
        /// in OOS or Man. This is why OUT_D can be edited and stored while FIELD_VALUE_D and PV_D
        /// cannot.
        /// </summary>
        [ApplyTo("Value", typeof(PersistentAttribute))]
        // Permitted: Out, Man
        [ApplyTo("Value", typeof(ProtocolSpecific.FF.DAWritableInBlockModeAttribute), Services.ProtocolSpecific.FF.EBlockMode.OOS | Services.ProtocolSpecific.FF.EBlockMode.Man)]
        [ApplyTo("Value", typeof(DynamicEnumerationEnumAttribute), typeof(DS66_DiscreteStateEnum))]
        public class FBDI_OutParameter : ProtocolSpecific.FF.DS_66_Enum_DataObjectRecord {}
        #endregion
    } // namespace DataObjects    
    #endregion FB DI

    namespace Container
    {
        #region FB DI SIMULATE_D
        /// <summary>
        /// Only SimulateValue, SimulateStatus and EnableDisable are persistent and writable. The
        /// transducer members just hold what is read from the device.
        /// </summary>
        public class FBDI_SIMULATE_D_Record : SimpleRecordDataObjectBase
        {            
            [DynamicEnumerationEnum(typeof(DataObjects.DS66_DiscreteStateEnum))]
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.SIMULATE_D.SimulateValue", "bba3c27b-08f3-45b2-86e8-4546b69d7344", "Simulate Value", "FB_DI Parameter SIMUALTE_D.SimulateValue")]
            [DAWritable]
            [NoConstraints]
            [Persistent]
            public EnumerationDataObject SimulateValue;

            [Persistent]
            [DAWritable]
            [NoConstraints]        
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.SIMULATE_D.SimulateStatus", "3897b94d-4ffe-4545-8634-21434d8de112", "Simulate Status", "FB_DI Parameter SIMUALTE_D.SimulateStatus")]
            public GenericNonExtendableEnumerationDataObject<Services.ProtocolSpecific.FF.EOutputParameterStatus> SimulateStatus;

            /// <summary>
            /// TransducerValue has no DAWritable or Persistent attribute. Like TransducerStatus, it
            /// only mirrors the device.
            /// </summary>
            [NoConstraints]
            [DynamicEnumerationEnum(typeof(DataObjects.DS66_DiscreteStateEnum))]
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.SIMULATE_D.TransducerValue", "6299325e-2481-4e1b-89d0-6a9985d2e228", "Transducer Value", "FB_DI Parameter SIMUALTE_D.TransducerValue")]
            public EnumerationDataObject TransducerValue;

            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.SIMULATE_D.TransducerStatus", "208a0b5d-9854-44eb-bfd4-c7bfbb107841", "Transducer Status", "FB_DI Parameter SIMUALTE_D.TransducerStatus")]
            [NoConstraints]
            public GenericNonExtendableEnumerationDataObject<Services.ProtocolSpecific.FF.EOutputParameterStatus> TransducerStatus;

            [Persistent]
            [DAWritable]
            [NoConstraints]
            [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FB_DI.Parameters.SIMULATE_D.EnableDisable", "3c5b4d02-03bb-4db0-a423-3562d9bcdca6", "Enable Simulate", "FB_DI Parameter SIMUALTE_D.EnableDisable")]
            public BooleanDataObject EnableDisable;
            
            /// <summary>
            /// Byte layout, used by both get and set: [0] SimulateStatus, [1] SimulateValue, [2]
            /// TransducerStatus, [3] TransducerValue, [4] enable flag. Changing the order in one
            /// accessor but not the other breaks reads or writes.
            /// </summary>
            public override CoDIAValue RecordDeviceValue
            {
                get
                {
                    byte[] bytes = new byte[5];
                    bytes[0] = (byte)SimulateStatus.Value;
                    bytes[1] = (byte)SimulateValue.Value;
                    bytes[2] = (byte)TransducerStatus.Value;
                    bytes[3] = (byte)TransducerValue.Value;
                    // The enable flag is encoded as 2 for true and 1 for false. The setter treats
                    // only 2 as true, so a received byte of 0, 1 or 3 all give false.
                    bytes[4] = EnableDisable.Value ? (byte)(2) : (byte)1;
                    return new ByteArrayValue(bytes);
                }
                set
                {
                    // Precondition: the value is a ByteArrayValue of exactly five bytes. For
                    // example, a four-byte array fails the second check with "Expected 5 bytes,
                    // but was 4".
                    DbC.Require(this, value is ByteArrayValue, "Input must be from type ByteArrayValue");
                    ByteArrayValue tmpValue = value as ByteArrayValue;
                    Byte[] bytes = tmpValue.Value;
                    DbC.Require(this, bytes.Length == 5, "Expected 5 bytes, but was " + bytes.Length);
                    // Each byte is widened to an I32Value and written to DeviceValue, while the
                    // getter reads each member's Value. For example, bytes {0x80, 1, 0x80, 0, 2}
                    // set SimulateStatus to 128, SimulateValue to 1, TransducerStatus to 128,
                    // TransducerValue to 0 and EnableDisable to true.
                    SimulateStatus.DeviceValue = new I32Value((int)bytes[0]);
                    SimulateValue.DeviceValue = new I32Value((int)bytes[1]);
                    TransducerStatus.DeviceValue = new I32Value((int)bytes[2]);
                    TransducerValue.DeviceValue = new I32Value((int)bytes[3]);
                    EnableDisable.DeviceValue = new BooleanValue(bytes[4] == 2);
                }
            }
        }
        #endregion
    }
}

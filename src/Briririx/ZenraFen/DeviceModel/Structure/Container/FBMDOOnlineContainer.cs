/*
 * Function block container whose device parameters are declared as attributed public fields: eight
 * IN_D inputs, the MO_OPTS and FSTATE_STATUS bit-field records, eight FSTATE_VAL_D values and
 * FSTATE_TIME. Every field is tagged with refresh type OnlineAndSnapshot and marked
 * device-writable. Each FSTATE_VAL_Dn starts as not DA-writable and depends on the matching
 * MO_OPTS.Valuen entry, so the MO_OPTS record decides which of them can be edited. Decorate runs
 * the base decoration first and then limits the MODE_BLK and CHANNEL choices inherited from
 * ZenraFenFunctionBlock.
 */
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// Tags the container as device-model only and sets the tree node context entry Area to
    /// DeviceFB_MDO. TBIOOnlineContainer sets the same key to DeviceIO_TB_Block.
    /// </summary>
    [DeviceModelOnlyContainer()]
    [TreenodeCommContext("Area", "DeviceFB_MDO")]
    public class FBMDOOnlineContainer : ZenraFenFunctionBlock
    {
        /// <summary>
        /// IN_D1 to IN_D8 share one attribute pair and differ only by field name. Their type,
        /// FBMDO_OutParameter, carries its own writable and persistent attributes on Value and
        /// Status, so each input needs only these two attributes here.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D1;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D2;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D3;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D4;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D5;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D6;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D7;
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FBMDO_OutParameter IN_D8;

        /// <summary>
        /// The eight FSTATE_VAL_D dependencies refer to this field by the path strings
        /// MO_OPTS.Value1 to MO_OPTS.Value8, so its name has to stay as it is.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public MoOptsVirtualRecord MO_OPTS;

        /// <summary>
        /// Read and written through FStateStatusRecord, which converts between the 16-bit device
        /// form and the 32-bit base form with ReverseBits in each direction.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        public FStateStatusRecord FSTATE_STATUS;

        /// <summary>
        /// FSTATE_VAL_D1 starts with DAWritable Initial = false, and
        /// DAWritableIfTrueAndDAWritableRule recomputes its writability from MO_OPTS.Value1. Label
        /// and help use the same resource keys for D1 to D8 and pass the pattern FSTATE_VAL_D{0}
        /// together with the trailing index, here 1. Only the GUIDs and the index differ from field
        /// to field.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "1118db84-1e30-4a9a-aa29-1ffa59d80428", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D1", 1)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "a2f733ba-fc8c-4144-90a7-88c2cb3af3f4", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D1", 1)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value1")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D1;

        /// <summary>
        /// Index 2 pairs with MO_OPTS.Value2. The field name, the path suffix and the trailing
        /// index of both label entries must all match.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "af5660a2-afd6-4d07-9cf5-30243ea53eee", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D2", 2)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "63041ce5-338f-44aa-a37e-3b4bdefdc5b5", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D2", 2)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value2")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D2;

        /// <summary>
        /// Index 3 goes with MO_OPTS.Value3. If a block is copied without updating both the path
        /// and the index, the value gets tied to another option bit.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "6234f59e-bd9e-4d89-a509-98bea761fb4d", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D3", 3)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "a6441b0b-ed9d-43c0-93fa-0954dd111f13", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D3", 3)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value3")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D3;

        /// <summary>
        /// Index 4 pairs with MO_OPTS.Value4, in the same pattern as D1.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "94442b31-309d-4d8b-9c01-d9f1528de752", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D4", 4)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "d341e6cf-8510-46e2-a590-9de5daa8c791", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D4", 4)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value4")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D4;

        /// <summary>
        /// Index 5 pairs with MO_OPTS.Value5, and label and help both pass 5.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "b369ee06-e3b6-4726-910a-678f894bbb15", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D5", 5)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "01253835-b94f-455f-8d9e-744e86274257", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D5", 5)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value5")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D5;

        /// <summary>
        /// Index 6 pairs with MO_OPTS.Value6.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "8852354d-3145-4430-83f7-37ab11bb561c", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D6", 6)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "1f52acdc-b65d-45e2-9079-90c7a3c26e59", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D6", 6)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value6")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D6;

        /// <summary>
        /// Index 7 pairs with MO_OPTS.Value7.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "ba3aff20-64d5-45f5-9559-56a0c8829fb7", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D7", 7)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "d0224082-2a5d-49d7-890d-d772889f7cf4", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D7", 7)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value7")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D7;

        /// <summary>
        /// Index 8 pairs with MO_OPTS.Value8, the last of the eight option-driven values.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D", "84df1139-dec1-4efa-b95d-743b0629bf89", "FSTATE_VAL_D{0}", "FBMDO Device Parameter FSTATE_VAL_D8", 8)]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_VAL_D.Help", "2a07147e-aba8-4370-9877-0c001d237da1", "FSTATE_VAL_D{0}", "Help FBMDO Device Parameter FSTATE_VAL_D8", 8)]
        [DAWritable(Initial = false)]
        [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "MO_OPTS.Value8")]
        [NoConstraints()]
        public U8DataObject FSTATE_VAL_D8;

        /// <summary>
        /// Unlike the FSTATE_VAL_D fields, FSTATE_TIME uses DAWritable without Initial = false and
        /// has no MO_OPTS dependency. Its device value passes through the FloatToDouble filter into
        /// a DoubleDataObject, and its unit is fixed to seconds.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.OnlineAndSnapshot)]
        [DeviceParameterWritable()]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_TIME", "a31eed00-0dd0-44c8-aa97-05a5aff72f61", "FSTATE_TIME", "FBMDO Device Parameter FSTATE_VAL_D8")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "FBMDO.Parameters.FSTATE_TIME.Help", "e8e8d06a-877d-41d5-9b70-4c819e1e24ec", "The delay time, in seconds, from detection of a condition which can initiate fault state action within an output block until the actual initiation of such output action of the block output if the condition continuously, as sampled by the output block, exists during this time interval.", "Help FBMDO Device Parameter FSTATE_TIME")]
        [DAWritable()]
        [ConstantUnit(UnitEnum.Second)]
        [ConstantDeviceFilter(typeof(FloatToDouble))]
        [NoConstraints()]
        public DoubleDataObject FSTATE_TIME;

        /// <summary>
        /// Calls the base decoration with the same arguments and then overrides the inherited
        /// MODE_BLK and CHANNEL settings for this block.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // The single mask 136u sets the visible TARGET and NORMAL modes and the PERMITTED
            // default and initial value. Keep all four in step when changing it, as
            // TBIOOnlineContainer also does.
            MODE_BLK.TARGET.SetVisibleMask(136u, typeof(EBlockMode));
            MODE_BLK.NORMAL.SetVisibleMask(136u, typeof(EBlockMode));
            // PERMITTED gets 136u both as the raw Default and wrapped in a U32Value as its initial
            // variant value, so the two hold the same number.
            MODE_BLK.PERMITTED.Default = 136u;
            MODE_BLK.PERMITTED.InitialVariantValue = new BrinoLin.BasicDataTypes.U32Value(136u);

            // Leaves only item 104 of FBChannelEnum visible for CHANNEL.
            CHANNEL.SetVisibleItems(new int[] { 104 }, typeof(FBChannelEnum));
        }
    }
}

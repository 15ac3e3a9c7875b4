/*
 * Data model of a function block. CHANNEL and BLOCK_ERR_DESC_1 map device parameters through
 * conversion filters, and RB_BLOCK_ERR exposes a bit-reversed, widened block error. Three
 * session-only objects are computed by dependency classes in a chain: RB_BLOCK_ERR recomputes
 * BlockOverallStatusIcon. That icon, together with RB_MODE_BLK.TARGET, recomputes
 * TreeBlockOverallStatusIcon. TreeBlockOverallStatus is derived directly from RB_MODE_BLK.TARGET
 * and RB_BLOCK_ERR.
 */
using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.DataTypes.ZenraFen;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.Filters;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// RB_BLOCK_ERR applies filter 0, a 16-bit bit reversal, then filter 1, a widening to 32 bits,
    /// before its bits are read as EBlockError. The Depends.On links below refer to RB_BLOCK_ERR,
    /// BlockOverallStatusIcon and RB_MODE_BLK.TARGET by string, so renaming any of them breaks the
    /// status chain.
    /// </summary>
    public class ZenraFenFunctionBlock : ZenraFenBlock
    {
        /// <summary>
        /// The channel is read as a 16-bit value, converted to Int32 by U16ToI32 and shown through
        /// FBChannelEnum. It may be written only in OOS block mode, reads are forced, and the value
        /// is persisted.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ZenraFenFunctionBlock.CHANNEL", "b1d78996-ca70-478c-8cef-4a64f3f59e7a", "CHANNEL", "Label of the FunctionBlock Channel")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings","ZenraFenFunctionBlock.CHANNEL.Help","74a42d44-ac51-4f75-b649-faeab6642ec7","CHANNEL","Help of the FunctionBlock Channel")]
        [DynamicEnumerationEnum(typeof(FBChannelEnum))]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Forced)]
        [ConstantDeviceFilter(typeof(U16ToI32))]
        [DeviceParameterWritable]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [NoConstraints]
        [Persistent]
        public NonExtendableEnumerationDataObject CHANNEL;

        /// <summary>
        /// Unlike CHANNEL this one is read-only. U32BitReverse is applied before the 32 bits are
        /// mapped onto EBlockErrDesc1 flags.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ZenraFenFunctionBlock.BLOCK_ERR_DESC_1", "f033eeee-6ece-48ce-be0b-a56b8cd942c6", "BLOCK_ERR_DESC_1", "Label of the FunctionBlock BLOCK_ERR_DESC_1")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "ZenraFenFunctionBlock.BLOCK_ERR_DESC_1.Help", "b86e7205-7924-46df-a001-e87ce6f2ee3f", "BLOCK_ERR_DESC_1", "Help of the FunctionBlock BLOCK_ERR_DESC_1")]
        [ConstantDeviceFilter(typeof(U32BitReverse))]
        [NoConstraints]
        [DeviceParameter]
        public GenericNonExtendableBitEnumerationDataObject<EBlockErrDesc1> BLOCK_ERR_DESC_1;

        /// <summary>
        /// DataObject of the parameter RB_BLOCK_ERR which is used to decorate the BlockErrorStatus from RR
        /// </summary>
        [ConstantDeviceFilter(0, typeof(U16BitReverse))]
        [ConstantDeviceFilter(1, typeof(U16ToU32))]
        [NoConstraints]
        [VirtualDeviceParameter]
        public GenericNonExtendableBitEnumerationDataObject<EBlockError> RB_BLOCK_ERR;

        /// <summary>
        /// DataObject of Status Bitmap shown on Notification Window and Tree Node
        /// </summary>
        [NoConstraints]
        [VirtualDeviceParameter]
        [SessionOnlyDataObject]
        [Depends.On("RB_BLOCK_ERR", typeof (BlockOverallStatusIconDependency))]
        public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> BlockOverallStatusIcon;

        /// <summary>
        /// DataObject of Status Bitmap shown on Notification Window and Tree Node
        /// </summary>
        [NoConstraints]
        [SessionOnlyDataObject]
        [VirtualDeviceParameter]
        [Depends.On("RB_MODE_BLK.TARGET", "BlockOverallStatusIcon", typeof(TreeBlockOverallStatusIconDependency))]
        public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> TreeBlockOverallStatusIcon;

        /// <summary>
        /// Represents the most important block error to be shown on the tree node extra information
        /// </summary>
        [Depends.On(new string[] { "RB_MODE_BLK.TARGET", "RB_BLOCK_ERR" }, typeof(TreeBlockOverallStatusDependency))]
        [VirtualDeviceParameter]
        [NoConstraints]
        [SessionOnlyDataObject]
        public GenericNonExtendableBitEnumerationDataObject<BlockOverallStatusBitEnum> TreeBlockOverallStatus;
    }
}

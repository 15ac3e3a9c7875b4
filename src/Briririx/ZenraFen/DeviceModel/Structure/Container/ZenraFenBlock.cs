/*
 * Fieldbus online block that reads its BLOCK_TAG a second way: as a low-priority, cyclically
 * refreshed copy whose raw bytes pass through two device filters to become a string.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
    using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Filters;
    using DataObjects;
    using RulesAndDependencies = PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    [ApplyTo("BLOCK_TAG", typeof(ReadParametersAfterWriteAttribute), "BLOCK_TAG_LowPrio")]
    [ApplyTo("BLOCK_TAG", typeof(DynamicAttributeAttribute), "Default")]
    public class ZenraFenBlock : FFOnlineBlock
    {
        #region Device Parameters

        /// <summary>
        /// Filter 0 turns the device byte array into an ASCII string, and filter 1 pads or trims it
        /// on the right to 32 characters; priority and refresh type are fixed context entries, not
        /// settings chosen per read.
        /// </summary>
        [NoConstraints]
        [DeviceParameter("BLOCK_TAG")]
        [ConstantContextEntry("Priority", CommunicationContext.Priority.Low)]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.Cyclic)]
        [ConstantDeviceFilter(0, typeof(ByteArrayToASCIIString))]
        [ConstantDeviceFilter(1, typeof(StringPadAndTrimRight), 32)]
        public StringDataObject BLOCK_TAG_LowPrio;

        [VirtualDeviceParameter]
        public BlockInfoModeBlockRecord RB_MODE_BLK;

        #endregion
    }
}

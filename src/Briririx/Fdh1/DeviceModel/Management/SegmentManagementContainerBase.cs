/*
 * Declares the segment management data objects of the device model: device-backed counters and a
 * writable transaction flag, virtual values for the configured segment list and section counts,
 * and a download command with its progress status. Attributes on each field set how it is read,
 * written, constrained and refreshed.
 */
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.DataTypes.Fdh1;

namespace Briririx.Fdh1.DeviceModel.Management
{
    public class SegmentManagementContainerBase : DataObjectContainerBase
    {
        [DeviceParameter]
        [NoConstraints]
        public U32DataObject D_CUSTOMIZEDSEG_CTR;

        /// <summary>
        /// Carries a constant RefreshType context entry of DeviceReboot, which the communication
        /// service receives with this parameter.
        /// </summary>
        [NoConstraints]
        [DeviceParameter]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.DeviceReboot)]
        public U32DataObject D_NV_TRANSACTION_REV;

        /// <summary>
        /// Writable on the device, and its raw device value passes through the U16ToBoolean filter
        /// to appear as a boolean data object.
        /// </summary>
        [NoConstraints]
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.DeviceReboot)]
        [ConstantDeviceFilter(typeof(U16ToBoolean))]
        public BooleanDataObject C_NV_TRANSACTION_ACTIVE;

        /// <summary>
        /// The next three fields are marked as virtual device parameters, so their values are held
        /// in this model and not read directly as one device parameter.
        /// </summary>
        [VirtualDeviceParameter]
        [NoConstraints]
        public GenericListDataObject<ConfiguredSegment> ConfiguredSegments;

        [VirtualDeviceParameter]
        [NoConstraints()]
        public I32DataObject OverallSegmentSectionCount;

        [VirtualDeviceParameter]
        [NoConstraints()]
        public I32DataObject FreeSegmentSectionCount;

        /// <summary>
        /// Starts as not writable, and RefreshDAWritable on the container is called again whenever
        /// the connection state or the power mode fires, so writability follows those two values.
        /// </summary>
        [DAWritable(Initial = false)]
        [CallContainerFunction("RefreshDAWritable", new string[]
        {
            "$.CommunicationInformation.ConnectionState",
            "$.Information.PowerMode"
        }, CalculateWhenDataObjectFires = true, Usage = PrireLin.Frameworks.DataObjects.RulesAndDependencies.EConstraintDependencyUsage.AffectedValue)]
        [NoConstraints]
        public CommandDataObject DownloadConfiguredSegments;
        /// <summary>
        /// Progress status container that goes with the DownloadConfiguredSegments command.
        /// </summary>
        public PrireLin.Frameworks.DataObjects.DefaultTrees.ProgessStatusCommandContainer DownloadConfiguredSegmentsStatus;
    }
}

/*
 * Declares the constants of a segment container as public fields on a DataObjectContainerBase
 * subclass, next to a nested topology container. The class holds no methods, so each field's
 * behaviour is set only by the attributes on it. All four constants are marked writable. Three of
 * them also carry the same RefreshType context entry.
 */
using System.Linq.Expressions;

using PrireLin;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services;
using PrireLin.Services.ProtocolSpecific;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure;
using Briririx.ZenraFen.DeviceModel.Structure.Container;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// Constants contained within the data object container "Segment" of the following main branch: Area
    /// </summary>
    [TreenodeCommContext("Area", "Segment")]
    public class TBAdmSegmentOfflineContainerBase : DataObjectContainerBase
    {
        #region Sub Containers

        /// <summary>
        /// Sub-container kept as a plain field; nothing in this class assigns it.
        /// </summary>
        public TBAdmSegmentTopologyContainer Topology;
        #endregion

        #region Constants

        /// <summary>
        /// Field and type share the name H1_TAG, which C# allows and resolves by context. Unlike
        /// H1_MODE and H1_TRUNK_ALARM, it has no label, help, default or refresh attributes.
        /// </summary>
        [DeviceParameterWritable]
        [ProcessClassAttributes]
        [DAWritableInBlockMode((EBlockMode)128)]
        [Persistent]
        public H1_TAG H1_TAG;
        /// <summary>
        /// The default is given as the integer 1 rather than a SegmentModeEnum member. The label
        /// and help attributes pair a resource key with display text.
        /// </summary>
        [Persistent, DeviceParameterWritable]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.H1_MODE", "7c24b6d7-b88b-44b3-a8a7-72af36e37e7c", "Segment Mode", "Device Parameter")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.H1_MODE.Help", "19627d65-00a5-4e4a-93ce-f95c184f3bcc", "Segment Mode", "Device Parameter Help")]
        [ConstantContextEntry("RefreshType", (DeviceModelCommunicationService.CommunicationContext.RefreshType)1)]
        [ConstantEnumerationDefault(1)]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        [DAWritableInBlockMode((EBlockMode)128)]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<SegmentModeEnum> H1_MODE;
        /// <summary>
        /// Carries only the writable attribute and the shared refresh entry, and is the one
        /// constant here without Persistent.
        /// </summary>
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", (DeviceModelCommunicationService.CommunicationContext.RefreshType)1)]
        public PSModuleSupervisionRecord PS_MODULE_SUPERVISION;
        /// <summary>
        /// The field name H1_TRUNK_ALARM differs from its TBAdm.Segment.TRUNK_ALARM resource keys,
        /// so a search for one will miss the other; it defaults to true.
        /// </summary>
        [DeviceParameterWritable]
        [Persistent, NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.TRUNK_ALARM", "f661edd3-3632-4ab7-bc41-4e64671bb2a0", "Trunk Alarm", "Device Parameter")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.TRUNK_ALARM.Help", "093b3524-98c1-4521-8a95-2830289d0680", "Trunk Alarm", "Device Parameter")]
        [ConstantContextEntry("RefreshType", (DeviceModelCommunicationService.CommunicationContext.RefreshType)1)]
        [ConstantBooleanDefault(true)]
        [ConstantDeviceFilter(typeof(U8ToBoolean))]
        [DAWritableInBlockMode((EBlockMode)128)]
        public BooleanDataObject H1_TRUNK_ALARM;
        #endregion

    }
}

/*
 * Describes one segment node of the TBAdm navigation tree in the session. It has a writable
 * segment mode, the segment's H1 tag read at low priority, and a display name derived from that
 * tag. TBAdmOnlineNavigationTreeBase holds four of these in its Segment array.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using System.ComponentModel;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [SessionOnlyContainer]
    [TreenodeCommContext("Area", "Segment")]
    public class TBAdmSegmentOnlineNavigationTreeBase : DataObjectContainerBase
    {
        #region H1_MODE

        /// <summary>
        /// H1_MODE defaults to enumeration value 1 and is writable only while the block is in
        /// EBlockMode.OOS. It is persisted and refreshed automatically, and the device's U8 is
        /// converted to the I32 the enumeration uses.
        /// </summary>
        [PrireLin.Frameworks.DataObjects.ConstantEnumerationDefault(1)]
        [PrireLin.Frameworks.DataObjects.ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.H1_MODE", "8902ada7-3f2f-497b-864c-50abf08b326b", "Segment Mode", "Device Parameter")]
        [PrireLin.Frameworks.DataObjects.DeviceParameterWritable]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [Persistent()]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.H1_MODE.Help", "5594e675-37e2-4ba2-a7eb-6921bc3535b1", "Segment Mode", "Device Parameter Help")]
        [NoConstraints]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.AutomaticRefresh)]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        public GenericNonExtendableEnumerationDataObject<SegmentModeEnum> H1_MODE;

        #endregion

        #region H1_TAG

        /// <summary>
        /// Reads device parameter H1_TAG with low communication priority.
        /// </summary>
        [ProcessClassAttributes]
        [DeviceParameter("H1_TAG")]
        [ConstantContextEntry("Priority", DeviceModelCommunicationService.CommunicationContext.Priority.Low)]
        public Briririx.ZenraFen.DeviceModel.DataObjects.H1_TAG H1_TAG_LowPrio;

        #endregion

        #region SegmentName

        /// <summary>
        /// The dependency finds its source by the string H1_TAG_LowPrio, so renaming that field
        /// requires changing the first argument here too; the resource key supplies the format,
        /// with Segment {1} ({0}) as the fallback.
        /// </summary>
        [NoConstraints]
        [BlockNameDependency("H1_TAG_LowPrio", "Segment", "Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.SegmentName.Format", "e0c6d83a-c031-4b3f-a268-a5aeae57ad5b", "Segment {1} ({0})", "Format specifier for the Segment Name")]
        public LocalizedStringDataObject SegmentName;

        #endregion

     
    }
}

using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;

namespace Briririx.Dmam.DeviceModel
{
    /// <summary>
    /// Snapshot session tree. It has the same shape as SystemOnlineSession and is marked
    /// session-only by its attribute.
    /// </summary>
    [SessionOnlyContainerAttribute()]
     public class SnapshotSession : SnapshotSessionBase
    {
        /// <summary>
        /// The default is taken from the top-level "AlvatecPort.ComPort" context information, the same
        /// as in the other session trees.
        /// </summary>
        [ToplevelContextInformationAttribute("AlvatecPort.ComPort")]
        [ConstantStringDefaultAttribute("USB_VID=10C4_PID=0000_DEVNR=0")]
        [NoConstraintsAttribute()]
        public StringDataObject ComPort;
        public UIModeOnlineSessionContainer UIMode;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  This allows to get the online data of a device online session base.
 	    ///</summary>
		[DataObjectContainerArrayAttribute(1)]
        public SegmentOnlineSessionContainer[] Segment;


        public override IUIModeOnlineSessionContainer UIMode_ { get { return UIMode; } }
        public override SegmentOnlineSessionContainer[] Segment_ { get { return Segment; } }

	}
}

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
    /// Commissioning session tree. It has the same fields as the online tree, and its attribute
    /// marks it as session-only.
    /// </summary>
    [SessionOnlyContainerAttribute()]
     public class CommissioningSession : CommissioningSessionBase
    {
        /// <summary>
        /// The port default is taken from the "AlvatecPort.ComPort" top-level context information.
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

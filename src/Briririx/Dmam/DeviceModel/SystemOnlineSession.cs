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
     /// Online session tree for the device. The base class reaches the UI-mode container and
     /// segment array only through the UIMode_ and Segment_ overrides.
     /// </summary>
     public class SystemOnlineSession : SystemOnlineSessionBase
    {
        /// <summary>
        /// The default value is read as the top-level context information named "AlvatecPort.ComPort",
        /// so it needs no entry at runtime.
        /// </summary>
        [ToplevelContextInformationAttribute("AlvatecPort.ComPort")]
        [ConstantStringDefaultAttribute("USB_VID=10C4_PID=0000_DEVNR=0")]
        [NoConstraintsAttribute()]
        public StringDataObject ComPort;
        /// <summary>
        /// Must be a concrete UIModeOnlineSessionContainer, since the base class gets it back
        /// through UIMode_.
        /// </summary>
        public UIModeOnlineSessionContainer UIMode;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  This allows to get the online data of a device online session base.
 	    ///</summary>
		[DataObjectContainerArrayAttribute(1)]
        public SegmentOnlineSessionContainer[] Segment;


        /// <summary>
        /// These overrides give the base class its only view of the fields; they must be updated if
        /// a field is renamed.
        /// </summary>
        public override IUIModeOnlineSessionContainer UIMode_ { get { return UIMode; } }
        public override SegmentOnlineSessionContainer[] Segment_ { get { return Segment; } }

	}
}

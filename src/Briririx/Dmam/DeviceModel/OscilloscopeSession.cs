/*
 * Defines the session-only container tree for the oscilloscope view. It holds a port string, a
 * UI-mode container and a one-element segment array, and it exposes the last two to
 * OscilloscopeSessionBase through overriding properties.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;


namespace Briririx.Dmam.DeviceModel
{
    /// <summary>
    /// CommissioningSession, OscilloscopeSession and SnapshotSession are marked session-only, but
    /// SystemOnlineSession is not.
    /// </summary>
    [SessionOnlyContainerAttribute()]
     public class OscilloscopeSession : OscilloscopeSessionBase
    {
        /// <summary>
        /// The value is bound to the top-level "AlvatecPort.ComPort" context information and
        /// carries the same constant default string as the other session trees.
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
        public OscilloscopeSegmentContainer[] Segment;



        /// <summary>
        /// The underscore overrides are how the base class reaches the typed fields. Segment_
        /// returns OscilloscopeSegmentContainer here, not the SegmentOnlineSessionContainer used by
        /// the other sessions.
        /// </summary>
        public override IUIModeOnlineSessionContainer UIMode_ { get { return UIMode; } }
        public override OscilloscopeSegmentContainer[] Segment_ { get { return Segment; } }
	}
}

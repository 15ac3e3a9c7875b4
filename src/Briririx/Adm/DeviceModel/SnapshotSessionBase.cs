/*
 * Couples a snapshot session with oscilloscope recording. Initialize takes the two explicit
 * communication servers from the init dictionary. Activate hands both servers to the recording and
 * then starts it against the assigned online device model. Deactivate stops the recording before
 * the base session shuts down.
 */
using System.Collections;
using System.Drawing.Design;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;
using Briririx.Adm.DeviceModel.Snapshot;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel
{
    [SessionOnlyContainer]
    public class SnapshotSessionBase : SystemOnlineSessionBase
    {
        public SnapshotSystem Snapshot;
        public OscilloscopeSessionContainer Oscilloscope;

        /// <summary>
        /// Set from outside through SystemOnlineDeviceModel; Activate reads its Oscilloscope, so
        /// this must be assigned before activation.
        /// </summary>
        SystemOnlineDeviceModelBase _systemOnlineDeviceModelBase;
        /// <summary>
        /// CommServer which communicates with digital port since
        /// zero segment
        /// </summary>
        IExplicitDataObjectCommunicationServer _explicitMainPortCommServer;

        /// <summary>
        /// CommServer which communicates specific device model values
        /// </summary>
        IExplicitDataObjectCommunicationServer _explicitCommServer;

        public SystemOnlineDeviceModelBase SystemOnlineDeviceModel
        {
            get { return _systemOnlineDeviceModelBase; }
            set { _systemOnlineDeviceModelBase = value; }
        }

        public override void Initialize(IDictionary initData)
        {
             // A value of another type becomes null through the as casts, which the contract check
             // then rejects before base initialization runs.
             _explicitMainPortCommServer = initData["ExplicitMainPortDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            DbC.RequireMemberNotNull(this, _explicitMainPortCommServer, _explicitCommServer);
            base.Initialize(initData);
          }

        public override void Activate()
        {
            // Base activation runs first; the recording then gets its communication servers before
            // its own Activate, so it starts with both in place.
            base.Activate();

            OscilloscopeDescriptionProvider oscilloscopeDescProvider = new OscilloscopeDescriptionProvider(
                Oscilloscope.Recording, General.IsMobile, General.Tag);

            Oscilloscope.Recording.SetExplicitCommunicationServers(_explicitMainPortCommServer, _explicitCommServer);
            Oscilloscope.Recording.Activate(
                UIMode_,
                this.SystemOnlineDeviceModel.Oscilloscope, 
                Oscilloscope,
                Management.D_FIELDBUS_TYPE, 
                oscilloscopeDescProvider);
        }

        public override void Deactivate()
        {
            // Teardown reverses Activate: the recording stops while the base session is still
            // active.
            Oscilloscope.Recording.Deactivate();
            base.Deactivate();
        }
    }
}

/*
 * Groups writable scan settings: a port, start and end addresses, timeout ports, diagnostic
 * gateways and a locate flag, all exempt from session management.
 */
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    public class ScanPortSettingsContainer : DataObjectContainerBase
    {
        [DAWritable]
        [NoConstraints]
        public StringArrayDataObject MaxRequestTimeoutPorts;

        [DAWritable]
        [NoConstraints]
        public StringDataObject Port;

        [DAWritable]
        [NoConstraints]
        public U8DataObject StartAddress;

        [DAWritable]
        [NoConstraints]
        public U8DataObject EndAddress;

        [DAWritable]
        [NoConstraints]
        public StringArrayDataObject DiagGateways;

        [DAWritable]
        [NoConstraints]
        public StringArrayDataObject LocateDiagGateways;

        [DAWritable]
        [NoConstraints]
        public BooleanDataObject LocateEnable;
        
        /// <summary>
        /// Base decoration must run first, because the seven data objects are dereferenced straight
        /// afterwards. Each one is then marked to bypass session management, so writes to these
        /// settings are not governed by the session.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            MaxRequestTimeoutPorts.BypassSessionManagement = true;
            Port.BypassSessionManagement = true;
            StartAddress.BypassSessionManagement = true;
            EndAddress.BypassSessionManagement = true;
            DiagGateways.BypassSessionManagement = true;
            LocateDiagGateways.BypassSessionManagement = true;
            LocateEnable.BypassSessionManagement = true;

        }
    }
}

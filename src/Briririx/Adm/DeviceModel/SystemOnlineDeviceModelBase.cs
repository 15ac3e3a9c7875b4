/*
 * Holds the containers of one system's online device model as public fields, each filled from
 * outside. Segment_ and UIMode_ return null here, so only a derived model supplies them. Activate
 * links the monitoring container back to this model.
 */
using BrinoLin.Infrastructure;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using Briririx.Adm.DeviceModel.DmaStructure.DmaSystem;
using Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Implements the common base for an online device model
    /// </summary>
    [TreenodeCommContext("Area", "System")]
    public class SystemOnlineDeviceModelBase : OnlineDeviceModelBase
    {
        public DmaCommunicationInformationContainer CommInformation;
        public AlarmHistoryManagementOnlineContainer AlarmHistoryManagement;
        public AlarmOnlineContainer Alarm;
        public BoardOnlineContainer Board;
        public ConfigurationOnlineContainer Configuration;
        public DeviceIdentificationContainer DeviceIdentification;
        public SystemGeneralOnlineContainer General;
        public ManagementOnlineContainer Management;
        public OscilloscopeContainer Oscilloscope;
        public SupplyVoltageOnlineContainer SupplyVoltage;
        public MonitoringOnlineDeviceModelContainer Monitoring;
        public SystemResetToFactoryDefaultsContainer FactoryReset;
        /// <summary>
        /// Returns null in this class; segments exist only where a derived model overrides it.
        /// </summary>
        public virtual SegmentOnlineDeviceModelContainer[] Segment_
        {
            get { return null; }
        }

        public virtual IUIModeOnlineContainer UIMode_
        {
            get { return null; }
        }

        public void Activate()
        {
            // Monitoring must already be assigned, or this throws NullReferenceException; the
            // back-reference gives the monitoring container access to this model.
            Monitoring.SystemOnlineDeviceModel = this;
        }
    }
}

/*
 * Container for an unconfigured node's general data whose address is a virtual device parameter.
 * ApplyTo attaches a CouplerAlarmsDetectionStateCalculationRule dependency to the
 * CouplerAlarmsDetectionState member, fed from STATUS.CouplerAlarmReasonDetected and
 * STATUS.CouplerWarningReasonDetected.
 */
using System.ComponentModel;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Device Model Container for the node general data.
    /// </summary>
    [ApplyTo("CouplerAlarmsDetectionState", typeof(DependencyAttribute), typeof(Adm.DeviceModel.DataObjects.RulesAndDependencies.CouplerAlarmsDetectionStateCalculationRule), "STATUS.CouplerAlarmReasonDetected", "STATUS.CouplerWarningReasonDetected")]
    public class UnconfiguredNodeGeneralOnlineContainer :
        NodeGeneralOnlineContainer
    {
        /// <summary>
        /// Unlike the configured node's Address, this one names no device parameter.
        /// </summary>
        [VirtualDeviceParameter]
        public UnconfiguredNodeAddressRecordDataObject Address;
    }
}

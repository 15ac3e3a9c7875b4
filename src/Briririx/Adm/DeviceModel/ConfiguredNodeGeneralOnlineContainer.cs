/*
 * Abstract base for the general online attributes of a configured node. Derived classes must
 * expose an address record through PropAddress. The ApplyTo attribute attaches a dependency to the
 * inherited CouplerAlarmsDetectionState member, computed by
 * CouplerAlarmsDetectionStateCalculationRule from two status flags and two alarm configuration
 * switches.
 */
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel
{
    [ApplyTo("CouplerAlarmsDetectionState",
        typeof(DependencyAttribute),
            new object[] {
                typeof(CouplerAlarmsDetectionStateCalculationRule),
                "STATUS.CouplerAlarmReasonDetected",
                "STATUS.CouplerWarningReasonDetected",
                "^.MeasuredData.COUPLER.AlarmConfig.ALARM_ON_OFF",
                "^.MeasuredData.COUPLER.AlarmConfig.WARNING_ON_OFF"
            }
        )
    ]
    public abstract class ConfiguredNodeGeneralOnlineContainer : NodeGeneralOnlineContainer
    {
        /// <summary>
        /// Address
        /// </summary>
        public abstract ConfiguredNodeAddressRecordDataObject PropAddress { get; }
    }
}

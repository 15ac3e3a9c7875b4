using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Adm.DeviceModel.Container;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Adm.DeviceModel.Algorithms.UpDownload;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.ConfigurationSetter
{
    /// <summary>
    /// Helper for Configuration Setter sub configuration panels.
    /// </summary>
    public abstract class ConfigurationSetterHelper
    {
        /// <summary>
        /// Sets Warning and Alarm Configuration Limits
        /// </summary>
        /// <param name="sourceNode">Source node containing values (typically SEGMENT_CONFIGURATION_SETTER)</param>
        /// <param name="warningLowLimit">Warning Low Limit</param>
        /// <param name="warningHighLimit">Warning High Limit</param>
        /// <param name="warningLowConfig">Warning Low Config</param>
        /// <param name="warningHighConfig">Warning High Config</param>
        /// <param name="alarmLowConfig">Alarm Low Config</param>
        /// <param name="alarmHighConfig">Alarm High Config</param>
        /// <param name="lowConfig">LOW_CONFIG when not null</param>
        /// <param name="highConfig">HIGH_CONFIG when not null</param>
        /// <param name="hysteresis">hysteresis when not null</param>
        /// <returns>Array of Configuration Limit data objects that were written</returns>
        public static IDataObjectBase[] SetConfigurationLimits(IConfigurationLimits sourceNode, DoubleDataObject warningLowLimit,
                                                                               DoubleDataObject warningHighLimit, BooleanDataObject warningLowConfig,
                                                                               BooleanDataObject warningHighConfig, BooleanDataObject alarmLowConfig,
                                                                               BooleanDataObject alarmHighConfig, RecordDataObjectBase lowConfig,
                                                                               RecordDataObjectBase highConfig, DoubleDataObject hysteresis)
        {
            // The source node has to be set, but each target may be null and is then skipped.
            DbC.Require(typeof(ConfigurationSetterHelper), sourceNode != null, "Invalid source node");

            List<IDataObjectBase> result = new List<IDataObjectBase>();

            // set DataObjects to data from conneted device
            if (warningLowLimit != null)
            {
                warningLowLimit.Value = sourceNode.WarningLowLimit.Value;
                // Only the objects that were given are added to the result, so its length depends
                // on which arguments are not null.
                result.Add(warningLowLimit);
            }
            if (warningHighLimit != null)
            {
                warningHighLimit.Value = sourceNode.WarningHighLimit.Value;
                result.Add(warningHighLimit);
            }

            // The four Boolean configs are copied from the source but are never added to the
            // returned array.
            if (warningLowConfig != null) warningLowConfig.Value = sourceNode.WarningLowConfig.Value;
            if (warningHighConfig != null) warningHighConfig.Value = sourceNode.WarningHighConfig.Value;
            if (alarmLowConfig != null) alarmLowConfig.Value = sourceNode.AlarmLowConfig.Value;
            if (alarmHighConfig != null) alarmHighConfig.Value = sourceNode.AlarmHighConfig.Value;

            // lowConfig and highConfig are added to the result but get no value from the source
            // node.
            if (lowConfig != null) result.Add(lowConfig);
            if (highConfig != null) result.Add(highConfig);

            if (hysteresis != null)
            {
                hysteresis.Value = sourceNode.Hysteresis.Value;
                result.Add(hysteresis);
            }
            
            return result.ToArray();
        }
    }
}

/*
 * Copies commissioning settings from a commissioning segment container onto an online session
 * segment and its configured node slots, and collects the data objects involved so the caller can
 * work with them. SetConfiguration is the entry point. In non-mobile mode it fills the module
 * types, alarm switches and measured-data limits for the segment and then configures the nodes
 * fully. In mobile mode it skips all segment settings and writes only each node's identity and
 * address. SetNodes resets every node slot, then gives each commissioned node the first slot not
 * yet marked configured. The commissioning segment passed to the constructor is the source of all
 * copied values.
 */
using System.Collections.Generic;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.ConfigurationSetter
{
    public class SegmentConfigurationSetter
    {
        /// <summary>
        /// Shared signature of SetNodeInformation and SetNodeConfiguration: the commissioning node
        /// is the source, the session slot is the destination, and the objects touched are
        /// returned.
        /// </summary>
        private delegate IDataObjectBase[] NodeSetter(CommissioningNodeContainer node,
                                                                DmaNodeOnlineSessionConfigured configuredNode);

        private readonly CommissioningSegmentContainer _commissioningSegment;

        public SegmentConfigurationSetter(CommissioningSegmentContainer commissioningSegment)
        {
            _commissioningSegment = commissioningSegment;
        }

        public IDataObjectBase[] SetConfiguration(SegmentOnlineSessionContainer selectedSegment, bool isMobile)
        {
            // Assigned in both branches below, so it is always set before SetNodes uses it.
            NodeSetter nodeSetter;
            List<IDataObjectBase> result = new List<IDataObjectBase>();
            if (!isMobile)
            {
                // Eleven segment-level objects are reported, listed here before their values are
                // assigned below; RAW_DATA is included although this method does not change it.
                IDataObjectBase[] segmentConfigObjects =
                    {
                        selectedSegment.Module.C_H1_MODULE_TYPE_A, 
                        selectedSegment.Module.C_H1_MODULE_TYPE_B,
                        selectedSegment.Module.A_H1_MODULE_FAILURE_A.AlarmConfig,
                        selectedSegment.Module.A_H1_MODULE_FAILURE_B.AlarmConfig,
                        selectedSegment.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig,
                        selectedSegment.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig,
                        selectedSegment.Module.A_H1_MODULE_MISMATCH.AlarmConfig,
                        selectedSegment.Alarms.H1_LL_NODE_MISSING.AlarmConfig,
                        selectedSegment.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig,
                        selectedSegment.Alarms.A_H1_TRUNKALARM.AlarmConfig,
                        selectedSegment.General.RAW_DATA
                    };

                result.AddRange(segmentConfigObjects);

                // copy datatypes
                selectedSegment.Module.C_H1_MODULE_TYPE_A.Value = selectedSegment.Module.D_H1_MODULE_TYPE_A.Value;
                selectedSegment.Module.C_H1_MODULE_TYPE_B.Value = selectedSegment.Module.D_H1_MODULE_TYPE_B.Value;

                // The four side-specific failure and mismatch alarms are switched on
                // unconditionally, whereas the combined mismatch, node-missing, node-unknown and
                // trunk switches below follow the commissioning segment.
                selectedSegment.Module.A_H1_MODULE_FAILURE_A.AlarmConfig.ALARM_ON_OFF.Value = true;
                selectedSegment.Module.A_H1_MODULE_FAILURE_B.AlarmConfig.ALARM_ON_OFF.Value = true;
                selectedSegment.Module.A_H1_MODULE_MISMATCH_A.AlarmConfig.ALARM_ON_OFF.Value = true;
                selectedSegment.Module.A_H1_MODULE_MISMATCH_B.AlarmConfig.ALARM_ON_OFF.Value = true;
                selectedSegment.Module.A_H1_MODULE_MISMATCH.AlarmConfig.ALARM_ON_OFF.Value = _commissioningSegment.A_H1_MODULE_MISMATCH.AlarmConfig.ALARM_ON_OFF.Value;
                selectedSegment.Alarms.H1_LL_NODE_MISSING.AlarmConfig.ALARM_ON_OFF.Value = _commissioningSegment.H1_LL_NODE_MISSING.AlarmConfig.ALARM_ON_OFF.Value;
                // For the unknown-node alarm the warning switch is copied, not the alarm switch.
                selectedSegment.Alarms.H1_LL_NODE_UNKNOWN.AlarmConfig.WARNING_ON_OFF.Value = _commissioningSegment.H1_LL_NODE_UNKNOWN.AlarmConfig.WARNING_ON_OFF.Value;
                selectedSegment.Alarms.A_H1_TRUNKALARM.AlarmConfig.ALARM_ON_OFF.Value = _commissioningSegment.A_H1_TRUNKALARM.AlarmConfig.ALARM_ON_OFF.Value;

                // Limit objects follow the eleven segment objects in the result.
                result.AddRange(SetSegmentConfigurationLimits(selectedSegment.MeasuredData));

                // Non-mobile mode writes identity, address, limits and alarm configs for every
                // node.
                nodeSetter = SetNodeConfiguration;
            }
            else
            {
                // Mobile mode sets no segment values and passes only tag, device id and address to
                // the nodes.
                nodeSetter = SetNodeInformation;
            }
            // Nodes are handled in both modes and come last, so the result is segment objects,
            // limits, then node objects, or only node objects in mobile mode.
            result.AddRange(SetNodes(nodeSetter, selectedSegment.Nodes));

            return result.ToArray();
        }

        /// <summary>
        /// Makes one ConfigurationSetterHelper.SetConfigurationLimits call per measured quantity,
        /// with arguments in this order: source, low and high warning limits, low and high warning
        /// switches, low and high alarm switches, low and high alarm configs, hysteresis. Null is
        /// passed for any side a quantity does not have.
        /// </summary>
        private IEnumerable<IDataObjectBase> SetSegmentConfigurationLimits(
            MeasuredDataOnlineContainer destinationContainer)
        {
            DbC.RequireParameterNotNull(this, destinationContainer);

            List<IDataObjectBase> result = new List<IDataObjectBase>();

            #region H1_U
            // Voltage gets both sides in full; the current call that follows passes null for both
            // alarm switches, so only its warning switches are handed over while both alarm
            // configs are still given.
            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_U,
                destinationContainer.H1_U.WarningLowLimit,
                destinationContainer.H1_U.WarningHighLimit,
                destinationContainer.H1_U.AlarmLowConfig.WARNING_ON_OFF,
                destinationContainer.H1_U.AlarmHighConfig.WARNING_ON_OFF,
                destinationContainer.H1_U.AlarmLowConfig.ALARM_ON_OFF,
                destinationContainer.H1_U.AlarmHighConfig.ALARM_ON_OFF,
                destinationContainer.H1_U.AlarmLowConfig,
                destinationContainer.H1_U.AlarmHighConfig,
                destinationContainer.H1_U.Hysteresis)
                );

            #endregion

            #region H1_I

            // Values
            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_I,
                destinationContainer.H1_I.WarningLowLimit,
                destinationContainer.H1_I.WarningHighLimit,
                destinationContainer.H1_I.AlarmLowConfig.WARNING_ON_OFF,
                destinationContainer.H1_I.AlarmHighConfig.WARNING_ON_OFF,
                null,
                null,
                destinationContainer.H1_I.AlarmLowConfig,
                destinationContainer.H1_I.AlarmHighConfig,
                destinationContainer.H1_I.Hysteresis)
                );
            #endregion

            #region H1_DC_UNBALANCE

            // DC unbalance, like voltage, is supplied with both low and high sides.
            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_DC_UNBALANCE,
                destinationContainer.H1_DC_UNBALANCE.WarningLowLimit,
                destinationContainer.H1_DC_UNBALANCE.WarningHighLimit,
                destinationContainer.H1_DC_UNBALANCE.AlarmLowConfig.WARNING_ON_OFF,
                destinationContainer.H1_DC_UNBALANCE.AlarmHighConfig.WARNING_ON_OFF,
                destinationContainer.H1_DC_UNBALANCE.AlarmLowConfig.ALARM_ON_OFF,
                destinationContainer.H1_DC_UNBALANCE.AlarmHighConfig.ALARM_ON_OFF,
                destinationContainer.H1_DC_UNBALANCE.AlarmLowConfig,
                destinationContainer.H1_DC_UNBALANCE.AlarmHighConfig,
                destinationContainer.H1_DC_UNBALANCE.Hysteresis)
                );
            #endregion

            #region H1_SIGNAL_LEVEL_MIN

            // The minimum signal level has only a low side, so every high-side argument is null.
            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_SIGNAL_LEVEL_MIN,
                destinationContainer.H1_SIGNAL_LEVEL_MIN.WarningLowLimit,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.WARNING_ON_OFF,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig.ALARM_ON_OFF,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MIN.AlarmLowConfig,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MIN.Hysteresis)
                );
            #endregion

            #region H1_SIGNAL_LEVEL_MAX

            // The maximum signal level, and the noise and jitter levels after it, have only a high
            // side, so every low-side argument is null.
            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_SIGNAL_LEVEL_MAX,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MAX.WarningHighLimit,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.WARNING_ON_OFF,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig.ALARM_ON_OFF,
                null,
                destinationContainer.H1_SIGNAL_LEVEL_MAX.AlarmHighConfig,
                destinationContainer.H1_SIGNAL_LEVEL_MAX.Hysteresis)
                );
            #endregion

            #region H1_NOISE_LEVEL

            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_NOISE_LEVEL,
                null,
                destinationContainer.H1_NOISE_LEVEL.WarningHighLimit,
                null,
                destinationContainer.H1_NOISE_LEVEL.AlarmHighConfig.WARNING_ON_OFF,
                null,
                destinationContainer.H1_NOISE_LEVEL.AlarmHighConfig.ALARM_ON_OFF,
                null,
                destinationContainer.H1_NOISE_LEVEL.AlarmHighConfig,
                destinationContainer.H1_NOISE_LEVEL.Hysteresis)
                );
            #endregion

            #region H1_JITTER_LEVEL

            result.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(
                _commissioningSegment.H1_JITTER_LEVEL,
                null,
                destinationContainer.H1_JITTER_LEVEL.WarningHighLimit,
                null,
                destinationContainer.H1_JITTER_LEVEL.AlarmHighConfig.WARNING_ON_OFF,
                null,
                destinationContainer.H1_JITTER_LEVEL.AlarmHighConfig.ALARM_ON_OFF,
                null,
                destinationContainer.H1_JITTER_LEVEL.AlarmHighConfig,
                destinationContainer.H1_JITTER_LEVEL.Hysteresis)
                );
            #endregion

            // Returns the helper results concatenated in call order.
            return result.ToArray();
        }

        /// <summary>
        /// Determines all Nodes which should be Configured and calls the nodeSetter for each of them.
        /// Set Nodes 
        /// </summary>
        private IEnumerable<IDataObjectBase> SetNodes(NodeSetter nodeSetter, SessionNodesOnlineContainer destinationContainer)
        {
            // Both the setter and the destination container must be non-null.
            DbC.RequireParameterNotNull(this, nodeSetter, destinationContainer);

            List<IDataObjectBase> configObjects = new List<IDataObjectBase>();

            // If the configured node is not visited and set to default values, the field devices
            // existing in the old session will be shortly visible after changing to
            // OnlineConfigurationControl -> Invalidate()
            SetDefaultVisitor setDefaultVisitor = new SetDefaultVisitor();
            // Every slot in the list is reset, not only the ones about to be filled.
            foreach (DmaNodeOnlineSessionConfigured configuredNode in destinationContainer.CONFIGURED_NODES_LIST)
                configuredNode.Treenode.VisitHierarchy(setDefaultVisitor);

            // Set Information to configured Nodes
            foreach (byte nodeIndex in _commissioningSegment.ConfiguredNodesIndexList.Value)
            {
                // Each setter marks its slot IsConfigured, so the next lookup moves on; for
                // indices {3, 7}, node 3 takes the first unconfigured slot and node 7 the next
                // one. A repeated index takes a second slot.
                DmaNodeOnlineSessionConfigured configuredNode = GetFreeNode(destinationContainer.CONFIGURED_NODES_LIST);
                // The byte index selects the commissioning node whose data goes into the slot.
                configObjects.AddRange(nodeSetter(_commissioningSegment.Node[nodeIndex], configuredNode));
            }

            return configObjects.ToArray();
        }

        /// <summary>
        /// Scans the list in order and returns the first slot whose IsConfigured is false, so slot
        /// order decides which slot each node gets.
        /// </summary>
        private DmaNodeOnlineSessionConfigured GetFreeNode(DmaNodeOnlineSessionConfigured[] configuredNodeList)
        {
            DbC.RequireParameterNotNull(this, configuredNodeList);

            foreach (DmaNodeOnlineSessionConfigured configuredNode in configuredNodeList)
            {
                if (!configuredNode.IsConfigured)
                    return configuredNode;
            }

            // Reached only when every slot is configured: DbC.Fail is reported and null is
            // returned to the caller.
            DbC.Fail(this, "Configured Node List is full!");
            return null;
        }

        /// <summary>
        /// Mobile mode. Sets only the Node information. No configuration will be transmitted
        /// to the field devices.
        /// </summary>
        private IDataObjectBase[] SetNodeInformation(CommissioningNodeContainer node, DmaNodeOnlineSessionConfigured configuredNode)
        {
            DbC.RequireMemberNotNull(this, node, configuredNode);

            List<IDataObjectBase> configObjects = new List<IDataObjectBase>();

            configuredNode.RAW_DATA.TAG.Value = node.DeviceTag.Value;
            configuredNode.RAW_DATA.DEV_ID.Value = node.DeviceId.Value;
            configObjects.Add(configuredNode.RAW_DATA);
            // The slot's address comes from the commissioning node.
            configuredNode.Address = node.Address.Value;
            // This flag is what GetFreeNode checks, so the slot is no longer offered as free.
            configuredNode.IsConfigured = true;

            // The returned list holds RAW_DATA, followed by the node's address record.
            configObjects.Add(configuredNode.GetAddressObject());
            // Two objects are returned per node in mobile mode.
            return configObjects.ToArray();
        }
        /// <summary>
        /// Set node information and configuration 
        /// </summary>
        private IDataObjectBase[] SetNodeConfiguration(CommissioningNodeContainer node, DmaNodeOnlineSessionConfigured configuredNode)
        {
            // Both the commissioning node and the slot must be non-null.
            DbC.RequireMemberNotNull(this, node, configuredNode);

            List<IDataObjectBase> configObjects = new List<IDataObjectBase>();

            configuredNode.RAW_DATA.TAG.Value = node.DeviceTag.Value;
            configuredNode.RAW_DATA.DEV_ID.Value = node.DeviceId.Value;
            configObjects.Add(configuredNode.RAW_DATA);
            configuredNode.Address = node.Address.Value;
            // Identity, address and the IsConfigured flag are written exactly as in
            // SetNodeInformation; from here on node-level limits and alarms are added.
            configuredNode.IsConfigured = true;

            // The WarningLowLimit, WarningHighLimit and Hysteresis is for every channel the same
            configuredNode.MeasuredData.SIGNAL_LEVEL.WarningLowLimit.Value = node.WarningLowLimit.Value;
            configuredNode.MeasuredData.SIGNAL_LEVEL.WarningHighLimit.Value = node.WarningHighLimit.Value;
            // The node's single low limit, high limit and hysteresis are written to SIGNAL_LEVEL.
            configuredNode.MeasuredData.SIGNAL_LEVEL.Hysteresis.Value = node.Hysteresis.Value;

            // Config objects are collected after the limits are written and before the alarm
            // configs are copied below.
            configObjects.AddRange(configuredNode.GetConfigObjects());

            ((DataObjectBase)configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmLowConfig).VariantValue =
                ((DataObjectBase)node.AlarmLowConfig).VariantValue;
            ((DataObjectBase)configuredNode.MeasuredData.SIGNAL_LEVEL.AlarmHighConfig).VariantValue =
                ((DataObjectBase)node.AlarmHighConfig).VariantValue;
            ((DataObjectBase)configuredNode.MeasuredData.COUPLER.AlarmConfig).VariantValue =
                ((DataObjectBase)node.CouplerAlarmConfig).VariantValue;

            // The three alarm configs were copied whole through VariantValue, which requires both
            // source and destination to be DataObjectBase instances for the casts to succeed; the
            // list ends RAW_DATA, config objects, alarm config objects.
            configObjects.AddRange(configuredNode.GetAlarmConfigObjects());
            return configObjects.ToArray();
        }


    }
}

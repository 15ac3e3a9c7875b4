using System.Diagnostics.CodeAnalysis;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.DeviceModel.Container.Snapshot.Segment;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment;

namespace Briririx.Adm.DeviceModel.Snapshot {
    /// <summary>
    /// This container wraps all parameters belonging to one segment along with their meta data (e.g. quality information)
    /// concepttext section "Segment Snapshot Summary" reflects the structure as done in this container
    /// </summary>
    [PrireLin.Frameworks.DataObjects.SessionOnlyContainerAttribute]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "withoffset suffix was defined in a dma template")]
    public class SnapshotSegmentBase: DataObjectContainerBase {
        #region TAG
        /// <summary>
        /// concepttext: <see cref="CPT_Snapshot_Tag" />
        /// </summary>
        [NoConstraints,
        ConstantHelp("Briririx.Adm.DeviceModel", "Snapshot.SegmentTag.Help", "20b235a0-d10c-48a2-afa5-3fa03a75bb9a", "Segment Tag", "Device Model Parameter"), 
        ConstantLabel("Briririx.Adm.DeviceModel", "Snapshot.SegmentTag.Label", "593e06d1-b7ae-48ae-8369-17a512f706d9", "Tag", "Device Model Parameter"), 
        ]
        public StringDataObject TAG;
        #endregion

        #region ModuleA

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_MODULE_TYPE_A" />
        /// </summary>
        public ModuleAContainer ModuleA;
        #endregion

        #region ModuleB

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_D_H1_MODULE_TYPE_B" />
        /// </summary>
        public ModuleBContainer ModuleB;

        #endregion

        #region Statistics

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Statistics" />
        /// </summary>
        public SnapshotSegmentStatistics Statistics;

        #endregion

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_MONITORING_ENABLED" />
        /// </summary>
        public H1_COMMUNICATION_ACTIVE_Container H1_COMMUNICATION_ACTIVE;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_TRUNKALARM" />
        /// </summary>
        public H1_TRUNKALARM_Container H1_TRUNKALARM;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_U" />
        /// </summary>
        public H1_U_Container H1_U;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_NOISE_LEVEL" />
        /// </summary>
        public H1_NOISE_LEVEL_Container H1_NOISE_LEVEL;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_DC_UNBALANCE" />
        /// </summary>
        public H1_DC_UNBALANCE_Container H1_DC_UNBALANCE;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_I" />
        /// </summary>
        public H1_I_Container H1_I;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_JITTER_LEVEL" />
        /// </summary>
        public H1_JITTER_LEVEL_Container H1_JITTER_LEVEL;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_SIGNAL_LEVEL" />
        /// </summary>
        public H1_SIGNAL_LEVEL_MIN_Container H1_SIGNAL_LEVEL_MIN;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_H1_SIGNAL_LEVEL2" />
        /// </summary>
        public H1_SIGNAL_LEVEL_MAX_Container H1_SIGNAL_LEVEL_MAX;

        /// <summary>
        /// concepttext: <see cref="CPT_Snapshot_DirectlyAttached" />
        /// </summary>
        public NodeCouplerErrorsContainer NodeCouplerErrors;

        /// <summary>
        /// concepttext: <see cref="CPT_Snapshot_H1_TOPOLOGY_NODE_MISSING" />
        /// </summary>
        public SnapshotQuality H1_NODE_MISSING;

        /// <summary>
        /// concepttext: <see cref="CPT_Snapshot_H1_TOPOLOGY_NODE_UNKNOWN" />
        /// </summary>
        public SnapshotQuality H1_NODE_UNKNOWN;

        /// <summary>
        /// See <see cref="C_H1_PROFIBUS_ADDRESS_FILTER"/>.
        /// </summary>
        [VirtualDeviceParameter,
        ProcessClassAttributes]
        public C_H1_PROFIBUS_ADDRESS_FILTER H1_PROFIBUS_ADDRESS_FILTER;

        /// <summary>
        /// container for the collected node data
        /// </summary>
        [DataObjectContainerArray(64)]
        public SnapshotNode[] Node;

        /// <summary>
        /// level-2-concepttext: <see cref="LKeys.CPT_Snapshot_D_H1_NODE_TOTALCOUNT" />
        /// </summary>
        [NoConstraints]
        public U32DataObject TotalNodeCount;

        /// <summary>
        /// level-2-concepttext: <see cref="LKeys.CPT_Snapshot_D_H1_NODE_ACTIVECOUNT" />
        /// </summary>
        [NoConstraints]
        public U32DataObject ActiveNodeCount;

        /// <summary>
        /// container for all topology related data
        /// concepttext: <see cref="CPT_Snapshot_Topology" />
        /// </summary>
        public SnapshotTopology Topology;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_IgnoreNodeNotSeen" />
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsIgnoreTopologyOrSurgeProtectorAttached;

        /// <summary>
        /// level-2-concepttext: <see cref="CPT_Snapshot_IgnoreExtraNode" />
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsIgnoreTopologyOrFiBaTypeDiagnosticSupport;

    }
}

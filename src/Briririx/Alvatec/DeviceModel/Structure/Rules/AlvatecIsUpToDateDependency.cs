/*
 * Keeps a three-state flag in line with how the config read from the unit compares with the
 * present topology. PerformDbCChecks requires three arguments: the config, the topology and the
 * connection state. On a disturbed or lost connection, Calculate only puts a configured config
 * back to its default value and leaves the flag alone. Otherwise, unless the connection state
 * itself raised the call, the flag becomes Intermediate for an unconfigured config. It becomes
 * True when the difference topology built by TopologyImporter has any changed element, and False
 * when it has none.
 */
#region Using directives

using System;
using PrireLin.DataTypes;
using AlleLix;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.Threading;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.TopologyHandling;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.DataTypes;

#endregion

namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
    public class AlvatecIsUpToDateDependency : ArgumentListeningDependencyBase
    {
        #region IDependency Members

        public override void PerformDbCChecks()
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, DataObject is GenericEnumDataObject<EBooleanThreeState>, "This dependency is for GenericEnumDataObject<EBooleanThreeState>");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length == 3, "This dependency needs 3 arguments");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[0] is AlvatecConfigObject, "First argument needs to be a AlvatecConfigObject");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[1] is AlvatecTopologyObject, "Second argument needs to be a AlvatecTopologyObject");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[2] is GenericEnumDataObject<EConnectionState>, "Third argument needs to be a GenericEnumDataObject<EConnectionState>");
        }

        public override void Calculate(object sender)
        {
			EConnectionState connectionState = ((Arguments[2] as GenericEnumDataObject<EConnectionState>).Value);
            ALVATECConfig alvatecConfig = (Arguments[0] as AlvatecConfigObject).Value;
            TEAlvatec topology = (Arguments[1] as AlvatecTopologyObject).Value;

            // Unconfigured means ConfigRevision 0 together with a non-null AlvatecTag that is
            // empty after trimming; a null tag or any non-zero revision counts as configured.
            // Example: revision 0 with tag "  " gives false.
            bool isConfigured = !(alvatecConfig.ConfigRevision == 0 && alvatecConfig.AlvatecTag != null) || alvatecConfig.AlvatecTag.Trim().Length > 0;

            if ((connectionState == EConnectionState.Disturbed) ||
				(connectionState == EConnectionState.Disconnected))
            {
                // An unconfigured config is left as it is on disconnect; neither the config nor
                // the flag is touched.
                if (!isConfigured)
                {
                    return;
                }

                // If disconnected while downloading it can be that the DB is now inconsistent
                // Set to default value to get new alvatec_config from the device in next connect cycle
                Arguments[0].VariantValue = (Arguments[0] as AlvatecConfigObject).DefaultValue;
                return;
            }

            // A call raised by the connection state argument in a state other than disturbed or
            // disconnected leaves the flag unchanged; only calls from other senders recompute it.
            if (sender != Arguments[2])
            {
                if ((alvatecConfig.ConfigRevision == 0 && alvatecConfig.AlvatecTag != null) &&
                    (alvatecConfig.AlvatecTag.Trim().Length == 0))
                {
                    (DataObject as GenericEnumDataObject<EBooleanThreeState>).Value = EBooleanThreeState.Intermediate;
                    return;
                }

                bool topologiesDifferent = false;

                // The difference tree carries Inserted, Modified and Deleted marks, and the
                // full-depth walk below treats any state other than None at any level as a
                // difference.
                TEAlvatec alvatecConfigTopology = TopologyImporter.CreateFromAlvatecConfig(topology, alvatecConfig);
                
                TopologyWalker walker = new TopologyWalker(alvatecConfigTopology, TopologyWalker.WalkingDepth.Full);

                foreach (TopologyElement topologyElem in walker)
                {
                    if (topologyElem.ModificationState != TopologyElement.ModificationFlags.None)
                    {
                        topologiesDifferent = true;
                        break;
                    }
                }

                if (topologiesDifferent)
                {
                    (DataObject as GenericEnumDataObject<EBooleanThreeState>).Value = EBooleanThreeState.True;
                    return;
                }

                (DataObject as GenericEnumDataObject<EBooleanThreeState>).Value = EBooleanThreeState.False;
            }
        }

        #endregion
    }
}

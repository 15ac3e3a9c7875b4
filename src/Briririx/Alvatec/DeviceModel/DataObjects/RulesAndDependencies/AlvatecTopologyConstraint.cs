/*
 * Checks whether an ALVATEC topology object is valid. It passes at once when the override flag is
 * set. Otherwise it ORs together the property flags of the root element and of every element a
 * full topology walk visits, and fails if the result contains HasInvalidStateElements.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
    public class AlvatecTopologyConstraint : ConstraintBase
    {
        //Test Arguments Types
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.DataObject is AlvatecTopologyObject, "This constraint is for AlvatecTopologyObjects");
            DbC.Require(this, this.Arguments.Length == 0, "This constraint needs no arguments");
        }

        public override bool Calculate()
        {
            AlvatecTopologyObject fdstopobj = this.DataObject as AlvatecTopologyObject; 
            
            if (fdstopobj.OverrideContraintSatisfied)
                return true;

            TEAlvatec te = fdstopobj.UnclonedValue;
            TopologyElement.PropertyFlags propflags = te.SumPropertyFlags;

            // A full-depth walk reaches nested elements too, and the root's own flags are already
            // in propflags before the loop.
            TopologyWalker walker = new TopologyWalker(te, TopologyWalker.WalkingDepth.Full);
            foreach (TopologyElement subte in walker)
                propflags = propflags | subte.SumPropertyFlags;


            // For example, root flags None plus one nested element flagged HasInvalidStateElements
            // give a non-zero AND, so the constraint fails.
            if ((propflags & TopologyElement.PropertyFlags.HasInvalidStateElements) != 0) return false;

            return true;
        }
    }
}

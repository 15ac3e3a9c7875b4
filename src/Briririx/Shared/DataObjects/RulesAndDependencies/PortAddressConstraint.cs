/*
 * Base constraint for a port address. Its arguments are the topology object, a path string and a
 * port-type enumeration. Calculate resolves the path in the uncloned tree and, when the path names
 * a TEPort, returns the subclass's InternalCalculate result. An empty path passes. A path that
 * gives an INVALID context, or one that names a non-port element, keeps the data object's current
 * AreConstraintsSatisfied.
 */
namespace Briririx.Shared.DataObjects.RulesAndDependencies
{
	using Briririx.DataTypes;
	using Briririx.DataTypes.ALVATECTopology;
	using Briririx.Shared.DataObjects;
	using BrinoLin.Infrastructure.DesignByContract;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using ReportsWizard;
    using System;

	public abstract class PortAddressConstraint : ConstraintBase
	{
		/// <summary>
		/// Called only when the path resolves to a port in the ALVATEC context; returns whether the
		/// address is accepted.
		/// </summary>
		protected abstract bool InternalCalculate(TEPort tePort);

		public override void PerformDbCChecks()
		{
            // Fixed argument order: [0] topology, [1] path, [2] port type; subclasses read [2] as
            // an I32DataObject.
            DbC.Require(this, base.Arguments.Length == 3, "PortAddressConstraint requires a AlvatecTopologyObject an a StringDataObject as parameter.");
            DbC.Require(this, base.Arguments[0] is AlvatecTopologyObject, "Parameter must be of type AlvatecTopologyObject.");
            DbC.Require(this, base.Arguments[1] is StringDataObject, "Parameter must be of type StringDataObject.");
            DbC.Require(this, base.Arguments[2] is NonExtendableEnumerationDataObject, "Parameter must be of type NonExtendableEnumerationDataObject.");
		}

		public override bool Calculate()
		{
            IDataObjectBase dataObject = base.DataObject;
            AlvatecTopologyObject alvatecTreeObject = base.Arguments[0] as AlvatecTopologyObject;
            StringDataObject pathObject = base.Arguments[1] as StringDataObject;

            bool isValid = true;
            string path = pathObject.Value;

            // An empty path leaves isValid true, so an unassigned port is not an error.
            if (path != String.Empty)
            {
                TopologyContext context = new TopologyContext(path);
                if (context.Type != TopologyContext.ContextType.INVALID)
                {
                    // The lookup runs on the tree read through UnclonedValue rather than Value.
                    TEAlvatec topologyValue = alvatecTreeObject.UnclonedValue;
                    TopologyElementBase baseElement = topologyValue.Get(context);
                    TEPort tePort = baseElement as TEPort;

                    if (tePort != null)
                    {
                        // The port's answer is returned directly, bypassing isValid.
                        return InternalCalculate(tePort);
                    }
                    else
                    {
                        // A resolved element that is not a port is not judged here and keeps the
                        // current state.
                        isValid = dataObject.AreConstraintsSatisfied;
                    }
                }
                else
                {
                    // Paths outside the ALVATEC context are not checked here.
                    isValid = dataObject.AreConstraintsSatisfied;
                }
            }

            return isValid;
		}
	}
}

/*
 * Checks a selected port type against the port that a topology path names. The arguments are the
 * topology object and the path string, while the data object itself holds the type as an integer.
 * An empty path passes. A path that gives an INVALID context, or one that resolves to something
 * other than a port, keeps the data object's current constraint state.
 */
namespace Briririx.Shared.DataObjects.RulesAndDependencies
{
    using Briririx.DataTypes.ALVATECTopology;
    using Briririx.Shared.DataObjects;
    using BrinoLin.Infrastructure.DesignByContract;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using ReportsWizard;
    using System;

    public class PortTypeConstraint : ConstraintBase
    {
        public override void PerformDbCChecks()
        {
            // Only two arguments, unlike PortAddressConstraint, because the port type comes from
            // the constrained data object itself.
            DbC.Require(this, base.Arguments.Length == 2, "PortTypeConstraint requires a AlvatecTopologyObject and a StringDataObject as parameter.");
            DbC.Require(this, base.Arguments[0] is AlvatecTopologyObject, "Parameter must be of type AlvatecTopologyObject.");
            DbC.Require(this, base.Arguments[1] is StringDataObject, "Parameter must be of type StringDataObject.");
        }

        public override bool Calculate()
        {
            // Later cast directly to I32DataObject, so a data object of another type throws
            // InvalidCastException when a port is found.
            IDataObjectBase dataObject = base.DataObject;
            AlvatecTopologyObject alvatecTreeObject = base.Arguments[0] as AlvatecTopologyObject;
            StringDataObject pathObject = base.Arguments[1] as StringDataObject;

            bool isValid = true;
            string path = pathObject.Value;

            // An empty path leaves isValid true, so no port type is rejected before a path is set.
            if(path != String.Empty)
            {
                TopologyContext context = new TopologyContext(path);
                if(context.Type != TopologyContext.ContextType.INVALID)
                {
                    // The lookup runs on the tree read through UnclonedValue, as in
                    // PortAddressConstraint.
                    TEAlvatec topologyValue = alvatecTreeObject.UnclonedValue;
                    TopologyElementBase baseElement = topologyValue.Get(context);
                    TEPort tePort = baseElement as TEPort;

                    if(tePort != null)
                    {
                        // Only a port element is checked; the port type chosen is checked with the
                        // port's current address.
                        isValid = tePort.CalcPortTypeConstraint(new PortAddress(tePort.Address.Address, (PortAddress.EnumPortType)((I32DataObject)dataObject).Value));
                    }
                    else
                    {
                        // A resolved element that is not a port keeps the data object's current
                        // constraint state.
                        isValid = dataObject.AreConstraintsSatisfied;
                    }
                }
                else
                {
                    // Paths outside the ALVATEC context are not judged here and keep the data object's
                    // current constraint state.
                    isValid = dataObject.AreConstraintsSatisfied;
                }
            }

            // True for an empty path; otherwise the port's verdict or the carried-over state.
            return isValid;
        }
    }
}

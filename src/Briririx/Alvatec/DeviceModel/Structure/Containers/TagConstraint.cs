/*
 * Validates a topology tag string. The first argument gives the ALVATEC topology root, and the
 * second gives the path of the selected item. The element at that path decides validity through
 * CalcTagConstraint.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Shared.DataObjects;


namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Ensures that Modbus topology Tags are valid within ADM.
    /// </summary>
    public class TagConstraint : ConstraintBase
    {
        #region ConstraintBase Member

        /// <summary>
        /// Method to perform any checks of the constraint class.
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Exactly two arguments of fixed types are required, because Calculate casts them
            // without further checks.
            DbC.Require(this,
                this.Arguments.Length == 2,
                "TagConstraint requires a AlvatecTopologyObject an a StringDataObject as parameter.");

            DbC.Require(this,
                this.Arguments[0] is AlvatecTopologyObject,
                "Parameter must be of type AlvatecTopologyObject.");
            DbC.Require(this,
                this.Arguments[1] is StringDataObject,
                "Parameter must be of type StringDataObject.");
        }

        /// <summary>
        /// Calulates whether the constraint is satisfied or not.
        /// </summary>
        /// <returns></returns>
        public override bool Calculate()
        {
            IDataObjectBase dataobject = this.DataObject;
            AlvatecTopologyObject td = this.Arguments[0] as AlvatecTopologyObject;
            StringDataObject seltop = this.Arguments[1] as StringDataObject;

            bool valid = true;
            string sTopol = seltop.Value;
            // With nothing selected, the tag counts as valid and no lookup is done.
            if (sTopol != string.Empty)
            {
                // The selection string is parsed into a context and resolved against the uncloned
                // root, not against a copy.
                TopologyContext context = new TopologyContext(sTopol);
                TEAlvatec ALVATEC = td.UnclonedValue;
                TopologyElement te = ALVATEC.Get(context);
                // If the selected path matches no element, validity falls back to the data
                // object's current AreConstraintsSatisfied state.
                if (te != null)
                    valid = te.CalcTagConstraint(
                        (dataobject as StringDataObject).Value);
                else
                    valid = (dataobject as IDataObjectStateWritable).
                        AreConstraintsSatisfied;
            }
            return valid;
        }

        #endregion
    }
}

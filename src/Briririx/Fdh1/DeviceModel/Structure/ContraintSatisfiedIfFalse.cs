using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// Constraint that is satisfied if the value of a boolean data object is false.
    /// </summary>
    public class ContraintSatisfiedIfFalse : ConstraintBase
    {
        /// <summary>
        /// Calculates the constraint.
        /// </summary>
        /// <returns>
        /// Returns true if the value of a boolean data object is false. Otherwise it returns false.
        /// </returns>
        public override bool Calculate()
        {
            BooleanDataObject dataObject = (BooleanDataObject)this.DataObject;
            // The cast assumes this constraint is attached only to a BooleanDataObject, as on
            // Duplicated; any other type throws InvalidCastException.
            return !dataObject.Value;
        }
    }
}

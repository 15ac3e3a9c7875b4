/*
 * Maps one boolean data object onto a writable ExtendedNamurStatusDataObject. The contract checks
 * require exactly that destination and a single BooleanDataObject argument. Calculate then writes
 * device value 6 and marks the destination applicable when the flag is true, or writes 3 and marks
 * it not applicable when the flag is false.
 */
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class DeviceStateCalculationRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.DataObject is ExtendedNamurStatusDataObject, "Destination data objects shall be from type ExtendedNamurStatusDataObject");
            DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
            DbC.Require(this, this.Arguments.Length == 1, "DeviceStateCalculationRule requires one parameter");
            DbC.Require(this, (this.Arguments[0] is BooleanDataObject), "All arguments have to be BooleanDataObjects");
        }

        public override void Calculate(object sender)
        {
            // The argument's variant value is cast straight to BooleanValue, which relies on the
            // type check in PerformDbCChecks.
            if (((BooleanValue)this.Arguments[0].VariantValue).Value)
            {
                ((IDataObjectBase)this.DataObject).DeviceValue = new I32Value(6);
                ((IDataObjectStateWritable)(IDataObjectBase)this.DataObject).IsNotApplicable = false;
            }
            else
            {
                ((IDataObjectBase)this.DataObject).DeviceValue = new I32Value(3);
                ((IDataObjectStateWritable)(IDataObjectBase)this.DataObject).IsNotApplicable = true;
            }
        }
    }
}

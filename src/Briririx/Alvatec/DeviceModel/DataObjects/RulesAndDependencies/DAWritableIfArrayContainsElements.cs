/*
 * Makes the owning data object writable only while its single string-array argument is valid and
 * not empty.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
    public class DAWritableIfArrayContainsElements : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "This constraint needs one argument");
            DbC.Require(this, Arguments[0] is StringArrayDataObject, "Argument[0] should be from type StringArrayDataObject");
        }

        public override void Calculate(object sender)
        {
            // Both conditions must hold: a valid array {"a"} gives writable, while an empty valid
            // array or one failing its constraints gives read-only.
            StringArrayDataObject arrayDataObject = Arguments[0] as StringArrayDataObject;
            (DataObject as IDataObjectStateWritable).IsDAWritable = arrayDataObject.AreConstraintsSatisfied && arrayDataObject.Value.Length > 0;
        }
    }
}

/*
 * Keeps a writable boolean data object in step with a single enumeration argument, where the value
 * 2 means set and 1 means cleared. When the boolean itself triggered the calculation and the
 * argument is writable, the boolean's value is pushed into the enumeration. Otherwise the
 * enumeration's value is pulled into the boolean, and the boolean's writability follows the
 * argument's.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    using BrinoLin.Infrastructure.DesignByContract;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.Framework;

    public class FStateActionDependency : ExtendedListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "FStateActionDependency requires exactly one argument - SET_FSTATE or CLR_FSTATE");
            DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, "argument shall be from type EnumerationDataObjectBase");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
            DbC.Require(this, DataObject is BooleanDataObject, "Destination data object must from type BooleanDataObject");
        }

        public override void Calculate(object sender)
        {
            EnumerationDataObjectBase argument = Arguments[0] as EnumerationDataObjectBase;
            BooleanDataObject target = DataObject as BooleanDataObject;
            // sender == target, when target in value was set, sync value with argument
            if (sender == target && argument.IsDAWritable)
            {
                // Maps true to 2 and false to 1, the two enumeration values this dependency knows.
                argument.Value = target.Value ? 2 : 1;
            }
            else
            {
                // Any argument value other than 2 reads as cleared, so 1 and 0 both give false.
                bool isSet = argument.Value == 2;
                if (isSet != target.Value)
                {
                    target.Value = isSet;
                    // Resets the session-modified flag after the write, so a value taken over from
                    // the argument does not leave the target marked as modified.
                    target.IsSessionModified = false;
                }
                target.IsDAWritable = argument.IsDAWritable;
            }
        }
    }
}

/*
 * Keeps a writable boolean target in step with one enumeration argument, and checks the target's
 * type and writability and the argument's count and type before any calculation.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// This dependency sets the target <see cref="BooleanDataObject"/> to true if an argument
    /// <see cref="EnumerationDataObjectBase"/> is greater than zero.
    /// </summary>
    public class TrueIfEnumNotNullDependency : ArgumentListeningDependencyBase
    {
        #region IDependency Members

        /// <summary>
        /// Calculate casts the target and argument without checking them again, so these asserts
        /// hold the type and count rules it depends on.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Assert(this, DataObject       is BooleanDataObject,             "Target must be from type BooleanDataObject");
            DbC.Assert(this, DataObject.Writable,                               "Target must be writable");
            DbC.Assert(this, Arguments.Length == 1,                             "One argument needed: XD_ERROR");
            DbC.Assert(this, Arguments[0]     is EnumerationDataObjectBase,     "Arguments[0] must be from type EnumerationDataObjectBase");
        }

        public override void Calculate(object sender)
        {
        	EnumerationDataObjectBase sourceOne = Arguments[0] as EnumerationDataObjectBase;
        	BooleanDataObject         target    = DataObject as BooleanDataObject;
            // An argument value of 3 gives true and a value of 0 gives false.
            target.Value = (sourceOne.Value > 0);
            // Clears the flag so the derived value just set does not leave the target marked as
            // modified in the session.
            target.IsSessionModified = false;
        }
        #endregion
    }
}

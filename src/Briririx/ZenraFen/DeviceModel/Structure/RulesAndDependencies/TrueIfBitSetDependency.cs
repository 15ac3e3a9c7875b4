/*
 * Sets a writable boolean target from a single bit-enumeration argument and keeps the result from
 * counting as a session modification.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    public class TrueIfBitSetDependency : ArgumentListeningDependencyBase
    {
		public override void PerformDbCChecks()
		{
			DbC.Assert(this, DataObject is BooleanDataObject, "Target must be from type BooleanDataObject");
			DbC.Assert(this, DataObject.Writable, "Target must be writable");

			DbC.Assert(this, Arguments.Length == 1, "One argument needed: BLOCK_ERR");
			DbC.Assert(this, Arguments[0] is BitEnumerationDataObjectBase, "Arguments[0] must be from type BitEnumerationDataObjectBase");
		}

		public override void Calculate(object sender)
		{
			BitEnumerationDataObjectBase arg = Arguments[0] as BitEnumerationDataObjectBase;
			BooleanDataObject dest = DataObject as BooleanDataObject;

			// Any nonzero value counts, not one specific bit: 0x0000 gives false and 0x0040 gives
			// true.
			dest.Value = (arg.Value != 0);
			// Clears the flag so that the computed value does not mark the target as modified in
			// the session.
			dest.IsSessionModified = false;
		}
    }
}

using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	/// <summary>
	/// Derives a bit-set result from an enumeration argument and a bit-enumeration argument. If bit
	/// 0 of the second argument is set and the first argument is non-zero, Calculate clears bit 0
	/// and sets one of two high bits, chosen by the first argument's value. In every other case it
	/// copies the second argument unchanged. The result counts as source-synchronized only when
	/// both arguments are.
	/// </summary>
	public class CombineXDErrorAndBlockErrorDependency : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			// Calculate indexes Arguments[0] and Arguments[1] by position, so both the order and
			// the exact count matter.
			DbC.Require(this, this.Arguments.Length == 2, "CombineXDErrorAndBlockErrorDependency requires  two arguments");
			DbC.Require(this, this.Arguments[0] is EnumerationDataObjectBase, "argument shall be from type EnumerationDataObjectBase (XD_ERROR)");
			DbC.Require(this, this.Arguments[1] is BitEnumerationDataObjectBase, "argument shall be from type BitEnumerationDataObjectBase (BLOCK_ERR)");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
			DbC.Require(this, this.DataObject is BitEnumerationDataObjectBase, "destination shall be from type BitEnumerationDataObjectBase");
		}

		public override bool Calculatable()
		{
			return true;
		}

		public override void Calculate(object sender)
		{
			BitEnumerationDataObjectBase result = (BitEnumerationDataObjectBase)this.DataObject;
			EnumerationDataObjectBase xderr = (EnumerationDataObjectBase)this.Arguments[0];
			BitEnumerationDataObjectBase blockerr = (BitEnumerationDataObjectBase)this.Arguments[1];

			// Bit 0 of the bit-enumeration argument; the mask 0xfffffffe below clears exactly this
			// bit.
			const uint CONFIGURATION_ERROR = 1;

			//is there an configuration error?
			if(((blockerr.Value & CONFIGURATION_ERROR) != 0) && (xderr.Value > 0))
			{
				//set out of specification in block error
				uint tempValue = blockerr.Value & 0xfffffffe;
                                // Example: second argument 0x00000001 with first value 132 gives
                                // 0x10000000; 0x00000005 with first value 7 gives 0x20000004.
                                if(xderr.Value == 132)
                                    tempValue |= 0x10000000;
                                else
				    tempValue |= 0x20000000;
				// When bit 0 is clear, or the first argument is 0, the else branch copies the bit
				// set as it is.
				result.Value = tempValue;
			}
			else
			{
				//take the complete block error
				result.Value = blockerr.Value;
			}
			// An unsynchronized value in either input marks the derived result as unsynchronized.
			result.IsSourceSynchronized    = xderr.IsSourceSynchronized && blockerr.IsSourceSynchronized;
			// Reset after every calculation, so the derived value is never left flagged as
			// session-modified.
			result.IsSessionModified = false;
		}
	}
}

/*
 * Combines a block error bit field with a diagnostic state enumeration into one writable bit-field
 * data object. Calculate copies the first argument's bits, ORs in one extra bit chosen by the
 * second argument's state, and writes the result. PerformDbCChecks fixes the two-argument layout
 * and the destination type that Calculate's casts depend on. The result counts as synchronized
 * only when both inputs are.
 */
using Briririx.DataTypes.ZenraFen;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies
{
	public class BlockErrorAndFDStateDependency : ArgumentListeningDependencyBase
	{
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "BlockErrorAndFDStateDependency requires exactly two arguments");
            DbC.Require(this, Arguments[0] is BitEnumerationDataObjectBase, 
                "first argument shall be from type BitEnumerationDataObjectBase (BLOCK_ERR");
	        DbC.Require(this, Arguments[1] is GenericNonExtendableEnumerationDataObject<FDDiagnosticStateEnum>,
	            "argument shall be from type EnumerationDataObjectBase (FDState)");              
            DbC.Require(this, DataObject is BitEnumerationDataObjectBase, 
                "Destination data object must from type EnumerationDataObjectBase");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        public override void Calculate(object sender)
        {            
            BitEnumerationDataObjectBase blockErr = Arguments[0] as BitEnumerationDataObjectBase;
            GenericNonExtendableEnumerationDataObject<FDDiagnosticStateEnum> fdState = 
				Arguments[1] as GenericNonExtendableEnumerationDataObject<FDDiagnosticStateEnum>;
			BitEnumerationDataObjectBase result = (BitEnumerationDataObjectBase)DataObject;
			
			uint val = blockErr.Value;
			// At most one bit is added, tested in this order; any other state leaves the error
			// bits as read. Bits already set stay set, since only OR is used. Example: blockErr
			// 0x00000001 with PVFD gives 0x20000001.
			if (fdState.Value == FDDiagnosticStateEnum.MinPVFD)
              val |= 0x40000000;
            else if (fdState.Value == FDDiagnosticStateEnum.PVFD)
              val |= 0x20000000;
            else if (fdState.Value == FDDiagnosticStateEnum.MultiFail)
              val |= 0x10000000;
            else if (fdState.Value == FDDiagnosticStateEnum.SingleFail)
              val |= 0x00800000; 
              
			result.Value = val;
			// Bitwise-free AND of the two flags: one unsynchronized input makes the result
			// unsynchronized.
			result.IsSourceSynchronized = blockErr.IsSourceSynchronized && fdState.IsSourceSynchronized;
			// Cleared on every calculation, whatever its previous value.
			result.IsSessionModified = false;
        }
        
        public override bool Calculatable()
        {
            return true;
        }        
	}
}

/*
 * Derives a status enumeration for one condition from three bit fields: the condition's selection
 * bits, a map and a mask. The abstract base does all the work in Calculate; each of the four
 * subclasses only supplies the status shown when the condition is both masked and mapped. Unlike
 * FDMapMaskDependency, it writes nothing back and reads map and mask as bit-field objects, not
 * 32-bit variables.
 */
using Briririx.ZenraFen.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    public abstract class FDStatusDependency : ArgumentListeningDependencyBase
    {
        // abstract
        protected abstract FDConditionStatusEnum Active { get; }

        public override void PerformDbCChecks()
        {
            DbC.Assert(this, Arguments.Length == 3, "3 Arguments needed!");
            DbC.Assert(this, DataObject is EnumerationDataObjectBase, 
                "Dependency can only be assigend to EnumerationDataObjectBase dataobjects.");
            DbC.Assert(this, DataObject.Writable, 
                "DataObject must be writable");
            DbC.Assert(this, Arguments[0] is BitEnumerationDataObjectBase, 
                "Argument must be from type BitEnumerationDataObjectBase");
            DbC.Assert(this, Arguments[1] is BitEnumerationDataObjectBase, 
                "Argument must be from type BitEnumerationDataObjectBase");
            DbC.Assert(this, Arguments[2] is BitEnumerationDataObjectBase, 
                "Argument must be from type BitEnumerationDataObjectBase");
        }

        public override void Calculate(object sender)
        {            
            BitEnumerationDataObjectBase bitEnum = Arguments[0] as BitEnumerationDataObjectBase;
            GenericNonExtendableEnumerationDataObject<FDConditionStatusEnum> status = DataObject
                as GenericNonExtendableEnumerationDataObject<FDConditionStatusEnum>;
            
            BitEnumerationDataObjectBase mapVariable = Arguments[1] as BitEnumerationDataObjectBase;
            BitEnumerationDataObjectBase maskVariable = Arguments[2] as BitEnumerationDataObjectBase;
            
            // Any overlapping bit counts, so with a multi-bit selection one set bit in the map is
            // enough.
            bool mapped = (mapVariable.Value & bitEnum.Value) != 0;
            bool masked = (maskVariable.Value & bitEnum.Value) != 0;            
                                    
            // The non-short-circuit & evaluates all three flags; the result is true only if all
            // are synchronized.
            status.IsSourceSynchronized = 
                bitEnum.IsSourceSynchronized & mapVariable.IsSourceSynchronized & maskVariable.IsSourceSynchronized;
            
            // The mask is tested first, so an unmasked condition is Disabled whatever the map
            // holds. Example: selection 0x8, map 0x8, mask 0x0 gives Disabled; mask 0x8 gives
            // Active; mask 0x8 with map 0x0 gives Inactive.
            if (masked)
            {
                if (mapped)
                    status.Value = Active;
                else
                    status.Value = FDConditionStatusEnum.Inactive;
            }
            else
                status.Value = FDConditionStatusEnum.Disabled;

            // Cleared on every calculation, since the status is always recomputed from the
            // arguments.
            status.IsSessionModified = false;
        }
    }
    
    /// <summary>
    /// This and the three classes below differ only in the Active value they return.
    /// </summary>
    public class FDStatusFailDependency : FDStatusDependency
    {
        protected override FDConditionStatusEnum Active
        {
            get { return FDConditionStatusEnum.Fail; }
        }
    }
    
    public class FDStatusMRDependency : FDStatusDependency
    {
        protected override FDConditionStatusEnum Active
        {
            get { return FDConditionStatusEnum.MR; }
        }
    }
    
    public class FDStatusOosDependency : FDStatusDependency
    {
        protected override FDConditionStatusEnum Active
        {
            get { return FDConditionStatusEnum.Oos; }
        }
    }
    
    public class FDStatusCheckDependency : FDStatusDependency
    {
        protected override FDConditionStatusEnum Active
        {
            get { return FDConditionStatusEnum.Check; }
        }
    }
}

/*
 * Mirrors the bits selected by a bit-field argument in a 32-bit variable as one boolean, in both
 * directions. A change from elsewhere sets the boolean to whether any selected bit is set in the
 * variable and clears its session-modified flag. A change to the boolean itself, when
 * synchronized, sets or clears all selected bits in the variable. ignoreUpdate makes a nested call
 * during Calculate return at once.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    public class FDSimulateDependency : ExtendedListeningDependencyBase
    {
        private bool ignoreUpdate = false;

        public override void PerformDbCChecks()
        {
            DbC.Assert(this, Arguments.Length == 2, "2 Arguments needed!");
            DbC.Assert(this, DataObject is BooleanDataObject, 
                "Dependency can only be assigend to BooleanDataObject dataobjects.");
            DbC.Assert(this, DataObject.Writable, 
                "DataObject must be writable");
            DbC.Assert(this, Arguments[0] is BitEnumerationDataObjectBase, 
                "Argument must be from type BitEnumerationDataObjectBase");
            DbC.Assert(this, Arguments[1] is U32DataObject, 
                "Argument must be from type U32DataObject");
        }

        public override void Calculate(object sender)
        {
            if(ignoreUpdate) return;
            ignoreUpdate = true;
            
            BitEnumerationDataObjectBase bitEnum = Arguments[0] as BitEnumerationDataObjectBase;
            BooleanDataObject dataObject = DataObject as BooleanDataObject;
            U32DataObject variable = Arguments[1] as U32DataObject;
            
            
            if (sender != DataObject)
            {
                dataObject.IsSourceSynchronized = 
                    bitEnum.IsSourceSynchronized & variable.IsSourceSynchronized;
                dataObject.IsDAWritable = variable.IsDAWritable;
                                    
                // Example: variable 0x3 with selection 0x2 gives true; with selection 0x4 it gives
                // false.
                dataObject.Value = (variable.Value & bitEnum.Value) != 0;
                
                dataObject.IsSessionModified = false;
            }
            else if (dataObject.IsSourceSynchronized)
            {
                if (dataObject.Value)
                    variable.Value |= bitEnum.Value;
                else
                    variable.Value &= ~bitEnum.Value;
            }
            
            ignoreUpdate = false;
        }
    }
}

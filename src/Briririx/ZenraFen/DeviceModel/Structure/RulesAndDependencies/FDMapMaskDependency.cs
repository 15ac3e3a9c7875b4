/*
 * Keeps a three-state map/mask enumeration in step, in both directions, with 32-bit map and mask
 * variables for the bits selected by a bit-field argument. When a change comes from elsewhere,
 * Calculate reads whether those bits are set in each variable and shows the matching state. When
 * the enumeration itself is edited and synchronized, it writes the chosen state back into both
 * variables. The ignoreUpdate flag makes a nested call during Calculate return at once.
 */
using Briririx.ZenraFen.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    public class FDMapMaskDependency : ExtendedListeningDependencyBase
    {
        /// <summary>
        /// Set for the whole of Calculate; a Calculate call arriving while it is set returns
        /// immediately without doing anything.
        /// </summary>
        private bool ignoreUpdate = false;

        public override void PerformDbCChecks()
        {
            DbC.Assert(this, Arguments.Length == 3, "3 Arguments needed!");
            DbC.Assert(this, DataObject is EnumerationDataObjectBase, 
                "Dependency can only be assigend to EnumerationDataObjectBase dataobjects.");
            DbC.Assert(this, DataObject.Writable, 
                "DataObject must be writable");
            DbC.Assert(this, Arguments[0] is BitEnumerationDataObjectBase, 
                "Argument must be from type BitEnumerationDataObjectBase");
            DbC.Assert(this, Arguments[1] is U32DataObject, 
                "Argument must be from type U32DataObject");
            DbC.Assert(this, Arguments[2] is U32DataObject, 
                "Argument must be from type U32DataObject");
        }

        public override void Calculate(object sender)
        {
            if(ignoreUpdate) return;
            ignoreUpdate = true;
            
            BitEnumerationDataObjectBase bitEnum = Arguments[0] as BitEnumerationDataObjectBase;
            GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum> map = DataObject as GenericNonExtendableEnumerationDataObject<FDConditionMapMaskEnum>;
            U32DataObject mapVariable = Arguments[1] as U32DataObject;            
            U32DataObject maskVariable = Arguments[2] as U32DataObject;
            
            // Direction from the variables: the shown state is recomputed unless the enumeration
            // is session-modified, in which case the pending edit is left as it is.
            if (sender != DataObject)
            {
				if (!map.IsSessionModified)
				{
                    // Each test is true if any selected bit is set. Example: bit 0x4, map 0x6,
                    // mask 0x1 gives mapped true and masked false, so Mapped.
                    bool mapped = (mapVariable.Value & bitEnum.Value) != 0;
                    bool masked = (maskVariable.Value & bitEnum.Value) != 0;
				
					map.IsSourceSynchronized = 	
						bitEnum.IsSourceSynchronized & mapVariable.IsSourceSynchronized & maskVariable.IsSourceSynchronized;
					// Writable only when both variables are, since an edit writes to both.
					map.IsDAWritable = mapVariable.IsDAWritable & maskVariable.IsDAWritable;
						
					// Masked without mapped has no state of its own and shows as NotMapped.
					if (mapped && masked)
						map.Value = FDConditionMapMaskEnum.MappedAndMasked;
					else if (mapped)
						map.Value = FDConditionMapMaskEnum.Mapped;
					else
						map.Value = FDConditionMapMaskEnum.NotMapped;
					
					map.IsSessionModified = false;
				}
			}
            else if (map.IsSessionModified && map.IsSourceSynchronized)
            {
                // current is master for values
                uint val = bitEnum.Value;

                // Direction from the edit: selected bits are set with OR and cleared with AND NOT.
                // Example: map 0x1, mask 0x4, val 0x4, Mapped gives map 0x5 and mask 0x0. Any
                // other enum value changes nothing.
                switch (map.Value)
                {
                    case FDConditionMapMaskEnum.Mapped:
                        mapVariable.Value |= val;
                        maskVariable.Value &= ~val;
                        break;
                    case FDConditionMapMaskEnum.MappedAndMasked:
                        mapVariable.Value |= val;
                        maskVariable.Value |= val;
                        break;
                    case FDConditionMapMaskEnum.NotMapped:
                        mapVariable.Value &= ~val;
                        maskVariable.Value &= ~val;
                        break;
                }
            }            
            
            // Cleared so the next call from outside runs normally.
            ignoreUpdate = false;
        }
    }
}

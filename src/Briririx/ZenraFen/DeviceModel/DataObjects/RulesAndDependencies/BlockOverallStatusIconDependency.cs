/*
 * Maps one bit-field argument to an integer icon code in a writable enumeration data object.
 * Calculate tests a fixed priority order of bits and stores the code for the first one that is
 * set. Synchronization is copied from the argument, and the session-modified flag is cleared each
 * time.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies
{
    public class BlockOverallStatusIconDependency : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "BlockOverallStatusIconDependency requires one argument");
            DbC.Require(this, Arguments[0] is BitEnumerationDataObjectBase,
                "argument shall be from type BitEnumerationDataObjectBase (BLOCK_ERR)");
            DbC.Require(this, DataObject is EnumerationDataObjectBase,
                "Destination data object must be a EnumerationDataObjectBase");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            uint val = ((BitEnumerationDataObjectBase)Arguments[0]).Value;
            
            int iconR = 0;
            
            EnumerationDataObjectBase enumData = (EnumerationDataObjectBase)DataObject;
            
            // Zero gives 0. Otherwise bits are tested from highest priority down, so val
            // 0x40000002 matches 0x40000000 first and gives 4, not 9. The top bit gives
            // int.MaxValue, and a nonzero value with none of the listed bits gives 6. The bits
            // 0x40000000, 0x20000000, 0x10000000 and 0x00800000 are those
            // BlockErrorAndFDStateDependency ORs in for its four diagnostic states.
            if (val > 0)
            {
                if ((val & 0x80000000) != 0)
                    iconR = int.MaxValue;
                else if ((val & 0x40000000) != 0)
                    iconR = 0x4;
                else if ((val & 0x00000002) != 0)
                    iconR = 0x9;
                else if ((val & 0x00008000) != 0)
                    iconR = 0x8;
                else if ((val & 0x00000080) != 0)
                    iconR = 0x7;
                else if ((val & 0x20000000) != 0)
                    iconR = 0x3;
                else if ((val & 0x10000000) != 0)
                    iconR = 0x2;
                else if ((val & 0x00800000) != 0)
                    iconR = 0x1;
                else
                    iconR = 0x6;
            }

            enumData.Value = iconR;
            enumData.IsSourceSynchronized = 
            	((BitEnumerationDataObjectBase)Arguments[0]).IsSourceSynchronized;
            enumData.IsSessionModified = false;
        }
    }
}

/*
 * Provides dependencies that switch a tree-display value on the block mode. Calculate reads the
 * mode from the first argument: an exact OOS value writes the subclass's disabled value into the
 * destination, and any other value writes its enabled value. It then marks the destination
 * source-synchronized only when every argument is, and always clears its session-modified flag.
 * When enabled, the subclasses return the second argument's value or, for XD status, a value taken
 * from a status record. When disabled, they return int.MaxValue or the OutOfService bit.
 */
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    public abstract class TreeStateDependencyBase : ArgumentListeningDependencyBase
    {
        public abstract CoDIAValue GetDisabledValue();
        public abstract CoDIAValue GetEnabledValue();

        public override void PerformDbCChecks()
        {
            // arguments[0] will be something similar to ../../../../MODE_BLK.Target
            // arguments[1] can't be treated in same way
            DbC.Require(this, Arguments.Length >= 2, "TreeStateDependencyBase requires at least two arguments");
            DbC.Require(this, Arguments[0] is BitEnumerationDataObjectBase,
                "argument shall be from type BitEnumerationDataObjectBase (MODE_BLK.Target)");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
            // see derivating classes to finish DbC
        }

        /// <summary>
        /// Reports the dependency as computable in every state, including when some arguments are
        /// unsynchronized.
        /// </summary>
        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            var mode = (BitEnumerationDataObjectBase)Arguments[0];
            var dest = (DataObjectBase)DataObject;
            // handle disabled state
            if (((U32DataObject)mode).Value == (uint)EBlockMode.OOS)
            {
                // Only an exact OOS value lands here: a mode of OOS together with Auto differs
                // from OOS alone and takes the enabled branch.
                dest.VariantValue = GetDisabledValue();
            }
            else
            {
                dest.VariantValue = GetEnabledValue();
            }
            // Starts true and is ANDed with each argument, the mode included, so a single
            // unsynchronized argument makes the destination unsynchronized: two synchronized
            // arguments plus one that is not gives false.
            var isSourceSynchronized = true; // source synchronized
            foreach (IAttribute arg in Arguments)
            {
                var obj = (DataObjectBase)arg;
                isSourceSynchronized &= obj.IsSourceSynchronized;
            }
            dest.IsSourceSynchronized = isSourceSynchronized;
            // this dependency always determines a sessionmodified = false
            dest.IsSessionModified = false;
        }
    }

    public class IdentificationAreaFDDiagnosticStateDependency : TreeStateDependencyBase
    {
        public override void PerformDbCChecks()
        {
            // arguments[1] should be from type EnumerationDataObjectBase
            DbC.Require(this, Arguments[1] is EnumerationDataObjectBase
                , "Destination data object must be a EnumerationDataObjectBase");
        }

        public override CoDIAValue GetDisabledValue()
        {
            // int.MaxValue as an I32 value is what the destination receives in OOS instead of the
            // second argument's enumeration value.
            return new I32Value(int.MaxValue);
        }
        
        public override CoDIAValue GetEnabledValue()
        {
            return Arguments[1].VariantValue;
        }
    }

    public class TreeBlockOverallStatusDependency : TreeStateDependencyBase
    {
        public override void PerformDbCChecks()
        {
            // arguments[1] should be from type BitEnumerationDataObjectBase
            DbC.Require(this, Arguments[1] is BitEnumerationDataObjectBase
                , "Destination data object must be a BitEnumerationDataObjectBase");
        }

        public override CoDIAValue GetDisabledValue()
        {
            // Unlike the other subclasses, the disabled value here is a status bit, OutOfService,
            // rather than int.MaxValue.
            return new U32Value((uint)Briririx.DataTypes.ZenraFen.BlockOverallStatusBitEnum.OutOfService);
        }
        
        public override CoDIAValue GetEnabledValue()
        {
            return Arguments[1].VariantValue;
        }
    }
    
    public class TreeBlockOverallStatusIconDependency : TreeStateDependencyBase
    {
        /// <summary>
        /// This class adds no DbC checks of its own, so the base checks on argument count, mode
        /// type and writability are the ones that apply.
        /// </summary>
        public override CoDIAValue GetDisabledValue()
        {
            return new I32Value(int.MaxValue);
        }

        public override CoDIAValue GetEnabledValue()
        {
            return Arguments[1].VariantValue;
        }
    }

    public class TreeXDStatusDependency : TreeStateDependencyBase
    {
        public override void PerformDbCChecks()
        {
            // arguments[1] should be a XDStatusRecord
            DbC.Require(this, Arguments[1] is DataObjects.XDStatusRecord, "Argument[1] must be from type XDStatusRecord");
        }

        public override CoDIAValue GetDisabledValue()
        {
            return new I32Value(int.MaxValue);
        }

        public override CoDIAValue GetEnabledValue()
        {
            // get the concerned xdstatus and return the value
            var xd_status = (DataObjects.XDStatusRecord)Arguments[1];
            // Destinations without a Segment context entry take the record's Overall value;
            // otherwise the entry's U32 value indexes SegmentStatus, so a context Segment of 2
            // returns SegmentStatus[2].
            if (!((IDataObjectContext)DataObject).Context.Contains("Segment"))
                return xd_status.Overall.VariantValue;
            var seg = ((U32Value)((IDataObjectContext)DataObject).Context["Segment"]).Value;
            return xd_status.SegmentStatus[seg].VariantValue;
        }
    }
}

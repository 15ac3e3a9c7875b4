/*
 * Derives a writable boolean from a single operating-mode enumeration, checked in PerformDbCChecks
 * and recomputed in Calculate from the argument's current value.
 */
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// Sets a boolean to true for every operating mode except Out_Of_Service, so an unknown mode also counts
    /// as enabled.
    /// </summary>
    public class IsSegmentEnabledRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "IsSegmentEnabledRule requires one argument");
            DbC.Require(this, DataObject is BooleanDataObject, "Destination data objects shall be from type BooleanDataObject");
            DbC.Require(this, Arguments[0] is NonExtendableEnumerationDataObject, "Source data objects shall be from type NonExtendableEnumerationDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        public override void Calculate(object sender)
        {
            NonExtendableEnumerationDataObject opmode = Arguments[0] as NonExtendableEnumerationDataObject;

            // Compares the integer mode value against Out_Of_Service. The synchronized flag
            // follows the source, and IsSessionModified is cleared so the derived flag is not
            // marked as changed in the session.
            DataObject.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(opmode.Value != (int)Briririx.DataTypes.ZenraFen.SegmentModeEnum.Out_Of_Service);

            ((IDataObjectStateWritable)DataObject).IsSourceSynchronized = opmode.IsSourceSynchronized;
            ((IDataObjectStateWritable)DataObject).IsSessionModified = false;
        }
    }
}

/*
 * Derives a writable boolean from a single operating-mode enumeration. PerformDbCChecks requires a
 * NonExtendableEnumerationDataObject source, and Calculate recomputes the flag from it.
 */
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// Sets a boolean to true only while the segment's operating mode is H1_SPECIFIC_COMMISSIONED.
    /// </summary>
    public class IsSegmentCommissionedRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "IsSegmentCommissionedRule requires one argument");
            DbC.Require(this, DataObject is BooleanDataObject, "Destination data objects shall be from type BooleanDataObject");
            DbC.Require(this, Arguments[0] is NonExtendableEnumerationDataObject, "Source data objects shall be from type NonExtendableEnumerationDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        public override void Calculate(object sender)
        {
            var opmode = Arguments[0] as NonExtendableEnumerationDataObject;

            // Only the exact H1_SPECIFIC_COMMISSIONED integer value gives true. The synchronized
            // flag is copied from the source, and IsSessionModified is cleared so the derived
            // value is never marked as changed in the session.
            DataObject.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(opmode.Value == (int)Briririx.DataTypes.ZenraFen.SegmentModeEnum.H1_SPECIFIC_COMMISSIONED);

            ((IDataObjectStateWritable)DataObject).IsSourceSynchronized = opmode.IsSourceSynchronized;
            ((IDataObjectStateWritable)DataObject).IsSessionModified = false;
        }
    }
}

/*
 * Derives a writable boolean from H1_MODE and the block target mode. PerformDbCChecks fixes the
 * argument count, order, types and writability, and Calculate relies on that by casting without
 * null checks. The result is false when the target value equals OOS exactly; otherwise it is true
 * only when H1_MODE is 1. The result is never marked as a session edit.
 */
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// Sets a boolean to true only when the block target is not out of service and H1_MODE equals
    /// 1.
    /// </summary>
    public class IsUncommissionedAndNotInOOSRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            // Order matters: index 0 must hold H1_MODE and index 1 the block target, because
            // Calculate reads them by position.
            DbC.Require(this, Arguments.Length == 2, "IsUncommissionedAndNotInOOSRule requires two arguments, H1_MODE and MODE_BLK.Target");
            DbC.Require(this, DataObject is BooleanDataObject, "Destination data objects shall be from type BooleanDataObject");
            DbC.Require(this, Arguments[0] is NonExtendableEnumerationDataObject, "Argument[0] shall be H1_MODE and must be from type NonExtendableEnumerationDataObject");
            DbC.Require(this, Arguments[1] is NonExtendableBitEnumerationDataObject, "Argument[1] shall be MODE_BLK.Target and be from type NonExtendableBitEnumerationDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        /// <summary>
        /// The result counts as synchronized only when both sources are; for example, a
        /// synchronized H1_MODE with an unsynchronized target gives an unsynchronized result.
        /// </summary>
        public override void Calculate(object sender)
        {
            NonExtendableEnumerationDataObject opmode = Arguments[0] as NonExtendableEnumerationDataObject;
            NonExtendableBitEnumerationDataObject targetmode = Arguments[1] as NonExtendableBitEnumerationDataObject;
            // Out of service overrides H1_MODE, so the result is false whatever the operating mode
            // is.
            if (targetmode.Value == (uint)PrireLin.Services.ProtocolSpecific.FF.EBlockMode.OOS)
                DataObject.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(false);
            else
                DataObject.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(opmode.Value == 1);

            ((IDataObjectStateWritable)DataObject).IsSourceSynchronized = opmode.IsSourceSynchronized && targetmode.IsSourceSynchronized;
            ((IDataObjectStateWritable)DataObject).IsSessionModified = false;
        }
    }
}

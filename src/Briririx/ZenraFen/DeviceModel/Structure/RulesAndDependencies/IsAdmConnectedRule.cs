/*
 * Derives a writable boolean from a single SYSTEM_STATUS enumeration argument. PerformDbCChecks
 * states the argument and destination types, and Calculate recomputes the boolean whenever it is
 * called.
 */
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// Sets a boolean to true for every SYSTEM_STATUS except NoSegment (no ADM configured).
    /// </summary>
    public class IsAdmConnectedRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "IsAdmConnectedRule requires one arguments");
            DbC.Require(this, DataObject is BooleanDataObject, "Destination data objects shall be from type BooleanDataObject");
            DbC.Require(this, Arguments[0] is EnumerationDataObject, "Argument[0] shall be SYSTEM_STATUS and must be from type EnumerationDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        public override void Calculate(object sender)
        {
            EnumerationDataObject systemStatus = Arguments[0] as EnumerationDataObject;

            // Compares the integer enum value against NoSegment. The synchronized flag follows the
            // argument, and IsSessionModified is cleared so the computed value is not marked as
            // changed in the session.
            DataObject.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(systemStatus.Value != (int)Briririx.DataTypes.ZenraFen.ExpertSystemStatusEnum.NoSegment);

            ((IDataObjectStateWritable)DataObject).IsSourceSynchronized = systemStatus.IsSourceSynchronized;
            ((IDataObjectStateWritable)DataObject).IsSessionModified = false;
        }
    }
}

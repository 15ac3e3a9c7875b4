using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Evaluates first if IgnoreTopologySettings or SurgeProtectorIsAttachedToPowerSupply are set and fails if both are not
    /// </summary>
    public class TrueIfIgnoreTopologyOrSurgeProtectorAttachedRule : ArgumentListeningDependencyBase
    {

        /// <summary>
        /// Performs the DbC checks (adding Db.Require, Db.Ensures)
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.Arguments.Length == 2, "TrueIfIgnoreTopologyOrSurgeProtectorAttachedRule requires exactly two arguments");
            DbC.Require(this, this.Arguments[0] is BooleanDataObject, "Argument[0] shall be from type BooleanDataObject");
            DbC.Require(this, this.Arguments[1] is BooleanDataObject, "Argument[1] shall be from type BooleanDataObject");
            DbC.Require(this, this.DataObject is BooleanDataObject, "Target shall be from type BooleanDataObject");
            DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
        }

        /// <summary>
        /// tells if the calculation is possible, in case of false the target data object will be set to not applicable
        /// </summary>
        /// <returns></returns>
        public override bool Calculatable()
        {
            return true;
        }

        /// <summary>
        /// Calculates and sets the new value of the target property
        /// </summary>
        public override void Calculate(object sender)
        {
            BooleanDataObject ignoreTopologySetting = (BooleanDataObject)Arguments[0];
            BooleanDataObject protectorIsAttached = (BooleanDataObject)Arguments[1];
            BooleanDataObject target = (BooleanDataObject)this.DataObject;

            // Ignoring the topology settings always gives true. The surge protector flag counts
            // only while it is applicable, so a stale true on a not applicable argument has no
            // effect.
            bool newValue = ignoreTopologySetting.Value || (protectorIsAttached.IsApplicable && protectorIsAttached.Value);

            // The target is marked not applicable whenever the result is false. It stays visible
            // only when one of the two conditions holds.
            target.IsApplicable = newValue;
            // The value and the flags are written in one call. Calculatable always returns true,
            // so this rule never leaves the target not applicable on its own.
            target.SetVariantValueAndFlags(new BooleanValue(newValue), EDataObjectFlags.None, EDataObjectFlags.Unapplicable);
        }
    }
}

/*
 * Keeps a command's writability in step with a boolean lock flag. When the single boolean argument
 * is true, the target command is marked not writable; when it is false, the command becomes
 * writable again.
 */
#region Using Directives

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;


#endregion

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class UIModeLockedRule : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// Enforces one boolean source argument and a command target, which the casts in Calculate
        /// depend on.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.Arguments.Length == 1, "VariantValueForwarder requires exactly one argument - the source object");
            DbC.Require(this, this.DataObject is DeviceModelCommandDataObject, "Destination data object must be of type DeviceModelCommandDataObject");
            DbC.Require(this, this.Arguments[0] is BooleanDataObject, "Source data object must be of type BooleanDataObject");
        }

        /// <summary>
        /// Inverts the flag, so a locked (true) state disables writing.
        /// </summary>
        public override void Calculate(object sender)
        {
            ((IDataObjectStateWritable)(this.DataObject)).IsDAWritable = !(this.Arguments[0] as BooleanDataObject).Value;
        }
    }
}

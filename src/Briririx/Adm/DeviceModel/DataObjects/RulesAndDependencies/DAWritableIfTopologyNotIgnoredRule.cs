/*
 * Makes the target object DA-writable only while its single boolean argument is itself DA-writable
 * and false. For example, a writable argument holding true locks the target.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class DAWritableIfTopologyNotIgnoredRule : ExtendedListeningDependencyBase
    {
        #region DbC checks

        public override void PerformDbCChecks()
        {
            // The rule accepts exactly one argument, and that argument must be a
            // BooleanDataObject.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length == 1, "DAWritableIfTopologyNotIgnoredRule requires one argument");
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments[0] is BooleanDataObject, "Source data objects shall be of type BooleanDataObject");
        }
        #endregion

        #region Implementations
        public override void Calculate(object sender)
        {
            BooleanDataObject topologyIgnored = (BooleanDataObject)Arguments[0];
            ((IDataObjectStateWritable)this.DataObject).IsDAWritable = topologyIgnored.IsDAWritable && !topologyIgnored.Value;
        }
        #endregion
    }
}

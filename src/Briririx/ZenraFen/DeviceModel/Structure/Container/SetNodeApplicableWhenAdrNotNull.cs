/*
 * Dependency that marks its one-byte data object applicable only while it is synchronized with its
 * source and its value is nonzero.
 */
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class SetNodeApplicableWhenAdrNotNull : ExtendedListeningDependencyBase
    {
        #region IDependency Members

        public override void Calculate(object sender)
        {
            // && skips reading Value while the object is unsynchronized. The cast relies on
            // PerformDbCChecks requiring a U8DataObject.
            DataObject.IsApplicable = DataObject.IsSourceSynchronized && (DataObject as U8DataObject).Value != 0;
        }

        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 0, "No Arguments allowed");
            DbC.Require(this, DataObject is U8DataObject, "Only U8DataObject allowed");

        }
        #endregion

    }
}

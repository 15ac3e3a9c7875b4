using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Services.Application.SnapshotLocationService;


namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
    /// <summary>
    /// Helps determine if the Topology has the currently selected Snapshot Location.
    /// </summary>
    public class SnapshotLocationExistsConstraint : ConstraintBase
    {
        #region ConstraintBase Member

        /// <summary>
        /// Method to perform any checks of the constraint class.
        /// </summary>
        public override void PerformDbCChecks()
        {
            // These checks only cover how the constraint is wired up: the constrained object must
            // be a string, and exactly one enumeration object must be passed as the argument.
            DbC.Require(
                this,
                DataObject is StringDataObject,
                "This constraint is for StringDataObjects");

            DbC.Require(
                this,
                Arguments.Length == 1,
                "This constraint needs 1 argument");

            DbC.Require(
                this,
                Arguments[0] is EnumerationDataObjectBase,
                "First argument needs to be an EnumerationDataObjectBase");
        }

        /// <summary>
        /// Snapshots kept in an external directory need that directory to exist; kept in the DTM,
        /// the path does not matter.
        /// </summary>
        public override bool Calculate()
        {
            int location = ((I32Value)Arguments[0].VariantValue).Value;
            if ((EnumSnapshotLocation)location != EnumSnapshotLocation.ExternalFile)
            {
                return true;
            }
            string path = ((StringDataObject)DataObject).Value;
            return !string.IsNullOrEmpty(path) && System.IO.Directory.Exists(path);
        }

        #endregion
    }
}

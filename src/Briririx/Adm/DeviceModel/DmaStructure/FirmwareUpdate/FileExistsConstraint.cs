/*
 * Constraint on a string data object that does not look at the file system itself. It reads a
 * boolean argument computed elsewhere, and when that argument is false it fails and sets the
 * string object's ErrorHelp to the localized text in the second argument.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.DmaStructure.FirmwareUpdate
{
    public class FileExistsConstraint : ConstraintBase
    {

        /// <summary>
        /// Checks if the specified parameters are of the correct type
        /// </summary>
        public override void PerformDbCChecks()
        {
            // These type checks are what let Calculate cast the data object and both arguments
            // with "as" and use them without null checks.
            DbC.Require(this, this.DataObject is StringDataObject, "This constraint is for StringDataObjects");
            DbC.Require(this, this.Arguments.Length == 2, "This constraint needs 2 arguments");
            DbC.Require(this, this.Arguments[0] is BooleanDataObject, "First argument needs to be an BooleanDataObject");
            DbC.Require(this, this.Arguments[1] is LocalizedStringDataObject, "Second argument needs to be an LocalizedStringDataObject");
        }

        /// <summary>
        /// Evaluates the constraint and returns true if the file exists
        /// </summary>
        /// <returns>True if check succeeds</returns>
        public override bool Calculate()
        {
            StringDataObject dataObject = this.DataObject as StringDataObject;
            BooleanDataObject fileExists = this.Arguments[0] as BooleanDataObject;

            // ErrorHelp is written only when the check fails. On success it is left as it was.
            if (fileExists.Value == false)
            {
                dataObject.ErrorHelp = (this.Arguments[1] as LocalizedStringDataObject).Value;
                return false;
            }
            return true;
        }
    }
}

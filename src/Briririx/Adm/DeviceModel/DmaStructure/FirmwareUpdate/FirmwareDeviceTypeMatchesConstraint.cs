/*
 * Constraint on a selected product code string. It passes when the selected value equals the
 * product code given as the single argument, and it also passes when the selected value is empty.
 */
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.DataTypes;

using Briririx.Services;
using Briririx.Adm.DeviceModel.Container.DmaSegment;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DmaStructure.FirmwareUpdate;

namespace Briririx.Adm.DeviceModel.DmaStructure.FirmwareUpdate
{
	#region FirmwareUpdate Constraints

	public class FirmwareDeviceTypeMatchesConstraint : ConstraintBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 1, "This constraint needs 1 argument: PRODUCT_CODE");
			DbC.Require(this, this.DataObject is StringDataObject, "DataObject is not StringDataObject");
			DbC.Require(this, this.Arguments[0] is StringDataObject, "DataObject is not StringDataObject");
		}

		public override bool Calculate()
		{
			// The argument is the actual product code; DataObject holds the selected one.
			string actProduct = (this.Arguments[0] as StringDataObject).Value;
			string selProduct = (this.DataObject as StringDataObject).Value;

			// String == compares by value with ordinal rules, so a difference in case makes the
			// codes differ; two null values also count as equal.
			if (actProduct == selProduct) return true;
			// A null selected value does not take this branch; it passes only through the equality
			// check above.
			if (selProduct == string.Empty ) return true;

			return false;
		}	

	}

	#endregion
}

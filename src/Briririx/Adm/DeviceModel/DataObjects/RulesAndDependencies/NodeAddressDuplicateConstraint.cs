/*
 * Checks that a U8 node address occurs at most once in a byte array argument. Calculate returns
 * false on the second match and true otherwise, which includes an empty array.
 */
using PrireLin.Frameworks.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class NodeAddressDuplicateConstraint : ConstraintBase
	{

		#region ConstraintBase Members

		public override void PerformDbCChecks()
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.DataObject is U8DataObject, "DataObject is no U8DataObject");
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length == 1, "This constraint needs 1 argument");
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.Arguments[0] is ByteArrayDataObject, "Arguments[0] is no ByteArrayDataObject");
		}

		public override bool Calculate()
		{
			bool foundAtLeastOnce = false;
			byte newValue = (this.DataObject as U8DataObject).Value;

			foreach (byte val in (this.Arguments[0] as ByteArrayDataObject).Value)
			{
				if (newValue == val)
				{
					// The first match is tolerated. For the value 5 in [5, 3, 5], the second 5
					// ends the scan with false, while [5, 3] returns true.
					if (!foundAtLeastOnce)
						foundAtLeastOnce = true;
					else	// was found earlier
						return false;
				}
			}
			return true;
		}

		#endregion
	}
}

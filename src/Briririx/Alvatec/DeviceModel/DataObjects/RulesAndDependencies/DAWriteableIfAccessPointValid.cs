/*
 * Makes the owning data object writable only while its single string argument, an access point,
 * satisfies its own constraints and is non-empty.
 */
using System.ComponentModel;


using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
	public class DAWriteableIfAccessPointValid : ArgumentListeningDependencyBase
	{

		#region overrides
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "This constraint needs one argument");
			DbC.Require(this, Arguments[0] is StringDataObject, "Argument[0] should be from type StringDataObject");
		}

		public override void Calculate(object sender)
		{
			// Non-null because PerformDbCChecks requires a StringDataObject at index 0.
			StringDataObject accessPoint = Arguments[0] as StringDataObject;

			((IDataObjectStateWritable)DataObject).IsDAWritable = 
				accessPoint.AreConstraintsSatisfied &&
				accessPoint.Value.Length > 0;
		}
		#endregion

	}
}

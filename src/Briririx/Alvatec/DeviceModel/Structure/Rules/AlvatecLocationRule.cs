/*
 * Sets whether a data object can be written through data access, based on a single location
 * enumeration argument. Local makes the target read-only and marks its constraints satisfied.
 * Before that, it resets to the default any session-modified value that broke its constraints.
 * Remote makes the target writable again, and any other value changes nothing.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
	public class AlvatecLocationRule: ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1
				, "AlvatecLocationRule requires exactly one arguments");
			DbC.Require(this, Arguments[0] is EnumerationDataObjectBase
				, "Source objects shall be from type EnumerationDataObject");
		}

		public override void Calculate(object sender)
		{
			int source = ((I32Value)Arguments[0].VariantValue).Value;

			IDataObjectBase target = DataObject as IDataObjectBase;


			switch((enumAlvatecLocation)source)
			{
			case enumAlvatecLocation.Local:
				// The reset comes before constraints are forced true, so a read-only target does
				// not keep an invalid edit.
				if(!target.AreConstraintsSatisfied && target.IsSessionModified)
					target.VariantValue = target.DefaultValue;
				target.IsDAWritable = false;
				target.AreConstraintsSatisfied = true;
				break;
			case enumAlvatecLocation.Remote:
				target.IsDAWritable = true;
                break;
			}
		}
	}
}

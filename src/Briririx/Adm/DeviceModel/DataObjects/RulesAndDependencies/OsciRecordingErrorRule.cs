/*
 * Copies the label of an OsciRecordingError enumeration argument into a localized-string
 * destination, and hides the destination when no error is reported. PerformDbCChecks requires
 * exactly one such argument and a writable destination.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using static Briririx.Services.CommonLibrary.CommonFunctions;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class OsciRecordingErrorRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "Exactly one argument expected!");
			DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<OsciRecordingError>, "Argument have to be a OsciRecordingErrorDataObject");
			DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
		}

		public override void Calculate(object sender)
		{
			GenericNonExtendableEnumerationDataObject<OsciRecordingError> eventArgument = Arguments[0] as GenericNonExtendableEnumerationDataObject<OsciRecordingError>;
			(DataObject as LocalizedStringDataObject).Value = eventArgument.EnumEntries[((DataObjectBase)eventArgument).VariantValue as I32Value].Label;
			// Only OsciRecordingError.None makes the destination inapplicable, and the label has
			// already been written by then.
			DataObject.IsNotApplicable = eventArgument.Value == OsciRecordingError.None;
		}
	}
}

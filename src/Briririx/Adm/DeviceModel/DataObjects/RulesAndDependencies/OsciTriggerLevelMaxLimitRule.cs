/*
 * Keeps a double data object equal to the amplitude selected in an OsciRecordAmplitudeDataObject
 * argument, so the trigger level maximum follows the record amplitude.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	#region Using directives

	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using BrinoLin.Infrastructure.DesignByContract;

	#endregion

	public class OsciTriggerLevelMaxLimitRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "Exactly one argument expected!");
			DbC.Require(this, Arguments[0] is OsciRecordAmplitudeDataObject, "Argument have to be a OsciRecordAmplitudeDataObject");
			DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
		}

		/// <summary>
		/// Amplitude2290mv, for example, writes 2.29; an unknown enum value trips the DbC failure
		/// in GetAmplitudeValue.
		/// </summary>
		public override void Calculate(object sender)
		{
			((DataObject as DoubleDataObject).Value) = 
				OsciRecordAmplitudeEnum.GetAmplitudeValue((Arguments[0] as OsciRecordAmplitudeDataObject).Value);
		}
	}
}

/*
 * Derives one NAMUR summary status from the ALVATEC alarm list as a parameter dependency.
 * Calculate runs each alarm's status through AdmSystemStatusCalculation for four indexes and keeps
 * the worst of all returned statuses. It publishes that status only while the alarm list is
 * source-synchronized.
 */
using System;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using AlleLix;
using PrireLin.DataTypes;
using Briririx.DataTypes;
using Briririx.Services.CommonLibrary;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	/// <summary>
	/// Calculates the worst NAMUR status of all alarms reported by the ALVATEC.
	/// </summary>
	internal class SummaryAlarmStatusCalculator : ParameterDependencyBase
	{
		public override void PerformDbCChecks()
		{
			// These checks guard the casts in Calculate: the target must be the NAMUR enumeration
			// object and the first argument the alarm list.
			DbC.Assert(this, DataObject is GenericNonExtendableEnumerationDataObject<ENamurStatus>, "Target must be NamurStatusDataObject", null);
			DbC.Assert(this, Arguments[0] is GenericListDataObject<Alarm>, "Source must be AlvatecAlarmArrayObject", null);
		}

		public override void Calculate(object sender)
		{
			GenericListDataObject<Alarm> alarms = Arguments[0] as GenericListDataObject<Alarm>;
			((IDataObjectStateWritable)DataObject).IsSourceSynchronized = alarms.IsSourceSynchronized;

			// Starting status; with an empty alarm list the loop never runs and this value is the
			// result.
			ENamurStatus summaryStatus = (ENamurStatus)2;
			LocalizedString statusText = default(LocalizedString);
			LocalizedImage statusImage = default(LocalizedImage);
			ENamurStatus firstStatus = default(ENamurStatus);
			ENamurStatus secondStatus = default(ENamurStatus);

			foreach (Alarm alarm in alarms.Value)
			{
				// Indexes 0 to 3 are queried for each alarm. Each call yields two statuses, and
				// both are folded into the running worst; the text and image outputs are not used.
				for (int index = 0; index < 4; index++)
				{
					AdmSystemStatusCalculation.GetSystemStatus(alarm.Status, index, (EAlarmFilter)0, false, DateTime.MinValue, alarm.ErrorInfo, out statusText, out statusImage, out firstStatus, out secondStatus);
					summaryStatus = NamurStatus.Worst(summaryStatus, firstStatus);
					summaryStatus = NamurStatus.Worst(summaryStatus, secondStatus);
				}
			}

			GenericNonExtendableEnumerationDataObject<ENamurStatus> target = DataObject as GenericNonExtendableEnumerationDataObject<ENamurStatus>;

			// The synchronization flag copied above also decides the value: unsynchronized alarms
			// give (ENamurStatus)0 instead of the computed status.
			if (alarms.IsSourceSynchronized)
				target.Value = summaryStatus;
			else
				target.Value = (ENamurStatus)0;
		}
	}
}

/*
 * Maps a DeviceStatusRecord argument to an ExpertSystemStatusEnum, which is written as an int into
 * an enumeration target. Calculate checks the record in priority order. Inactive gives
 * Maintenance. Otherwise any of the coupler, hi-hi or lo-lo OOS flags gives Problem, and then any
 * of the coupler, hi or lo MR flags gives Warning. If none apply, the result is OK.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	public class ExpertSystemOverallStatusEnumRule : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "ExpertSystemOverallStatusEnumRule requires two arguments: DEVICE_STATUS");
		    DbC.Require(this, DataObject is NonExtendableEnumerationDataObject, "Destination must be from type NonExtendableEnumerationDataObject");
			// Calculate reads the record's flag members directly, so the argument must be this
			// exact record type or derive from it.
			DbC.Require(this, Arguments[0] is DeviceStatusRecord, "Argument[0] must be from type DeviceStatusRecord");
		}

		public override void Calculate(object sender)
		{
			DeviceStatusRecord deviceStatus = Arguments[0] as DeviceStatusRecord;

			// OK stays when no flag is set, and the else-if chain lets the first matching tier
			// win; e.g. Inactive and CouplerOOS both true give Maintenance.
			ExpertSystemStatusEnum retVal = ExpertSystemStatusEnum.OK;
			// fault -----------------------------
			if(deviceStatus.Inactive.Value)
				retVal = ExpertSystemStatusEnum.Maintenance;
			// problem -----------------------------
			else if(deviceStatus.CouplerOOS.Value ||
					deviceStatus.SignalLevelHiHiOOS.Value ||
					deviceStatus.SignalLevelLoLoOOS.Value)
				retVal = ExpertSystemStatusEnum.Problem;
			// suspect -----------------------------
			else if (    deviceStatus.CouplerMR.Value ||
                         deviceStatus.SignalLevelHiMR.Value ||
                         deviceStatus.SignalLevelLoMR.Value)
				retVal = ExpertSystemStatusEnum.Warning;

			(DataObject as NonExtendableEnumerationDataObject).Value = (int)retVal;
		}
	}
}

/*
 * Computes an expert-system status enumeration from a device status record and a coupler error
 * record. PerformDbCChecks checks that there are exactly two arguments of those types and an
 * enumeration target. Calculatable holds off while the status record is insecure or the coupler
 * record is not source-synchronized. Calculate then writes the chosen value as an int.
 */
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using PrireLin.DataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	public class CouplerAlarmStatus : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 2, "CouplerAlarmStatus requires one arguments: DEVICE_STATUS and DEVICE_COUPLER_ERROR");
			DbC.Require(this, DataObject is NonExtendableEnumerationDataObject, "Destination must be from type NonExtendableEnumerationDataObject");
			DbC.Require(this, Arguments[0] is DeviceStatusRecord, "Argument[0] must be from type DeviceStatusRecord");
			DbC.Require(this, Arguments[1] is DeviceCouplerErrorRecord, "Argument[1] must be from type DeviceCouplerErrorRecord");
		}

		public override bool Calculatable()
		{
			if ((Arguments[0] as IDataObjectState).IsInsecure)
				return false;
			
			if (!(Arguments[1] as IDataObjectStateWritable).IsSourceSynchronized)
				return false;

			return true;
		}

		public override void Calculate(object sender)
		{
			DeviceStatusRecord status = Arguments[0] as DeviceStatusRecord;
			DeviceCouplerErrorRecord couplerMsg = Arguments[1] as DeviceCouplerErrorRecord;

			// NONE remains when no branch matches, for example when coupler flags are set but
			// neither CouplerOOS nor CouplerMR is set.
			ExpertSystemStatusEnum value = ExpertSystemStatusEnum.NONE;

			// Inactive, or a coupler record with neither flag set, wins first; after that
			// out-of-specification beats maintenance-required. Example: CouplerOOS and CouplerMR
			// both true with OutOfSpecification set gives COUPLER_OUT_OF_SPECIFICATION.
			if (status.Inactive.Value == true || (couplerMsg.MaintenanceRequired.Value == false && couplerMsg.OutOfSpecification.Value == false))
				value = ExpertSystemStatusEnum.NO_ALERT_STATUS_AVAILABLE;
			else if (status.CouplerOOS.Value == true)
				value = ExpertSystemStatusEnum.COUPLER_OUT_OF_SPECIFICATION;
			else if (status.CouplerMR.Value == true)
				value = ExpertSystemStatusEnum.MAINTENANCE_REQUIRED;
			
			(DataObject as NonExtendableEnumerationDataObject).Value = (int)value;
		}
	}
}

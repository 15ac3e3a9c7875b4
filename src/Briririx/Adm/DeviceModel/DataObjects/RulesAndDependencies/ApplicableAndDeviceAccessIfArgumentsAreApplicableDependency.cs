/*
 * Derives a data object's not-applicable state from its arguments: the target is not applicable as
 * soon as any argument is, and a non-virtual device parameter is then also denied device access.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	#region Using directives

	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
	using PrireLin.Frameworks.DataObjects.Framework;

	#endregion

	internal class ApplicableAndDeviceAccessIfArgumentsAreApplicableDependency : ArgumentListeningDependencyBase
	{
		public override void PerformDbCChecks()
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, Arguments.Length > 0, "At least one dataobject is required to calculate NotApplicable state");
		}

		public override bool Calculatable()
		{
			return true;
		}

		public override void Calculate(object sender)
		{
			IDataObjectBase dataObject = DataObject as IDataObjectBase;
			bool notApplicable = false;

			foreach (IAttribute arg in Arguments)
			{
				// Records report their state through RecordIsNotApplicable and all other arguments
				// through IsNotApplicable; because the results are ORed, one not-applicable
				// argument is enough.
				if (arg is IRecordDataObjectBase)
				{
					notApplicable |= (arg as IRecordDataObjectBase).RecordIsNotApplicable;
				}
				else
				{
					notApplicable |= (arg as IDataObjectStateWritable).IsNotApplicable;
				}
			}

			if (dataObject.IsRecord)
			{
				(dataObject as IRecordDataObjectBase).RecordIsNotApplicable = notApplicable;
			}
			else
			{
				dataObject.IsNotApplicable = notApplicable;
			}

			// Virtual device parameters keep their access state untouched.
			if (dataObject.IsDeviceParameter && !dataObject.IsVirtualDeviceParameter)
			{
				dataObject.IsDeviceAccessDenied = notApplicable;
			}
		}
	}
}

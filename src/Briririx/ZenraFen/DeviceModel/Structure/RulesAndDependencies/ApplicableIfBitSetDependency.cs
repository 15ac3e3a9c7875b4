using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
	/// Similar to BooleanNotApplicableDependency,
	/// but instead of a boolean, it accepts a bit enumeration type
	/// and a bit number as parameters.
	/// </summary>
	public class ApplicableIfBitSetDependency : ParameterDependencyBase
	{
		/// <summary>
		/// Checks whether there is only one argument and that argument is an instance of BitEnumerationDataObjects.
		/// </summary>
        public override void PerformDbCChecks()
        {
			DbC.Require(this, Arguments.Length == 1,
                "One dataobject is required to calculate NotApplicable state");
            DbC.Require(this, AdditionalParameters.Length == Arguments.Length,
                "Size of additional parameters has to be equal to size of arguments.");
            DbC.Require(this, Arguments[0] is BitEnumerationDataObjectBase,
                "Source Dataobject must be from type BitEnumerationDataObjectBase");
        }

        /// <summary>
        /// Method that updates the NotApplicable state according to the specified value.
        /// </summary>
        /// <param name="sender">The <see cref="IDataObject"/> on which the call to
		/// <see cref="DataObject.Calculate"/> was made.</param>
        public override void Calculate(object sender)
        {
            IDataObjectBase target = DataObject as IDataObjectBase;
            BitEnumerationDataObjectBase targetBitSet = Arguments[0] as BitEnumerationDataObjectBase;

			// The parameter is a bit mask: with mask 0x04 the target is not applicable when bit 2
			// is clear, for example at value 0x03.
			bool isNotApplicable = ((targetBitSet.Value & (uint)AdditionalParameters[0]) == 0);

			// Set IsNotApplicable state on data object or record. Special handling for
			// record members, as setting IsNotApplicable can only be done on 
			// record handles containing a record member.
            if (target.IsRecord)
            {
				(target as IRecordDataObjectBase).RecordIsNotApplicable = isNotApplicable;
            }
            else
            {
				(target as IDataObjectStateWritable).IsNotApplicable = isNotApplicable;
            }
            // Only real device parameters block device access; virtual ones keep only the
            // not-applicable state.
            if (target.IsDeviceParameter && (!target.IsVirtualDeviceParameter))
            {
                target.IsDeviceAccessDenied = isNotApplicable;
            }
        }
    }
}

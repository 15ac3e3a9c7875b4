/*
 * Flags the owning data object as not applicable exactly when its single enumeration argument
 * equals 1281, and clears the flag for any other value.
 */
using Briririx.Shared.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies {
	/// <summary>
	/// Sets the IsNotApplicable attribute of this DataObject depending on the state of the DartJumper.
    /// </summary>
	public class NotApplicableOnStandaloneBoard : ArgumentListeningDependencyBase {

		/// <summary>
		/// One EnumerationDataObjectBase argument is required because Calculate casts Arguments[0]
		/// to that type and reads Value directly.
		/// </summary>
		public override void PerformDbCChecks() {
			DbC.Require(this, Arguments.Length == 1, "NotApplicableOnStandaloneBoard requires one argument");
			DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, "Argument shall be from type EnumerationDataObjectBase");
		}


		public override void Calculate(object sender) {
            EnumerationDataObjectBase enumData = Arguments[0] as EnumerationDataObjectBase;
            // The same comparison goes to RecordIsNotApplicable for records and to IsNotApplicable
            // for all other objects, so a Value of 769 yields false.
            if (DataObject is IRecordDataObjectBase) {
                (DataObject as IRecordDataObjectBase).RecordIsNotApplicable = (enumData.Value == 1281);
            }
            else {
                (DataObject as IDataObjectStateWritable).IsNotApplicable = (enumData.Value == 1281);
            }
		}

	}

}

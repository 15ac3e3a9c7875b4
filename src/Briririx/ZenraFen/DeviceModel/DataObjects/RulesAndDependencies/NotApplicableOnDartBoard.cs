using Briririx.Shared.DataObjects;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies {
	/// <summary>
	/// Sets the IsNotApplicable attribute of this DataObject depending on the state of the DartJumper.
    /// </summary>
	public class NotApplicableOnDartBoard : ArgumentListeningDependencyBase {

		/// <summary>
		/// Checked before Calculate, which relies on exactly one enumeration argument.
		/// </summary>
		public override void PerformDbCChecks() {
			DbC.Require(this, Arguments.Length == 1, "NotApplicableOnDartBoard requires one argument");
			DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, "Argument shall be from type EnumerationDataObjectBase");
		}


		public override void Calculate(object sender) {
            EnumerationDataObjectBase enumData = Arguments[0] as EnumerationDataObjectBase;
            // Each matching board-type value sets the flag; any other value makes the object
            // applicable again.
            bool notApplicable = enumData.Value == 769;     //DartBoard or not initialized
            notApplicable |= enumData.Value == 1023;        //DartBoard or not initialized
            notApplicable |= enumData.Value == 770;         //DartBoard or not initialized
            // Records take the flag on the whole record, plain objects on the object itself.
            if (DataObject is IRecordDataObjectBase) {
                (DataObject as IRecordDataObjectBase).RecordIsNotApplicable = notApplicable;
            }
            else {
                (DataObject as IDataObjectStateWritable).IsNotApplicable = notApplicable;
            }
        }

    }

}

/*
 * Marks the owning data object as not applicable whenever its single enumeration argument holds
 * one of four listed values, and clears the mark for any other value.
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
    public class NotApplicableOnDartAndStandaloneBoard : ArgumentListeningDependencyBase {

		/// <summary>
		/// Calculate depends on both checks: exactly one argument, of type
		/// EnumerationDataObjectBase, cast without a null test.
		/// </summary>
		public override void PerformDbCChecks() {
			DbC.Require(this, Arguments.Length == 1, "NotApplicableOnDartAndStandaloneBoard requires one argument");
			DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, "Argument shall be from type EnumerationDataObjectBase");
		}


		public override void Calculate(object sender) {
            EnumerationDataObjectBase enumData = Arguments[0] as EnumerationDataObjectBase;
            // The flag is an OR over the listed values, so any one match sets it, while a value
            // such as 771 matches none and leaves it false.
            bool notApplicable = enumData.Value == 769;     //DartBoard or not initialized
            notApplicable |= enumData.Value == 1023;        //DartBoard
            notApplicable |= enumData.Value == 770;         //DartBoard or not initialized
            notApplicable |= enumData.Value == 1281;        //StandaloneBoard
            // A record is flagged as a whole through RecordIsNotApplicable; any other object must
            // implement IDataObjectStateWritable.
            if (DataObject is IRecordDataObjectBase) {
                (DataObject as IRecordDataObjectBase).RecordIsNotApplicable = notApplicable;
            }
            else {
                (DataObject as IDataObjectStateWritable).IsNotApplicable = notApplicable;
            }
        }
    }
}

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies {
	public class OsciSummarizedStatusRule : ArgumentListeningDependencyBase {
		public override void PerformDbCChecks() {
			DbC.Require(this, Arguments.Length == 2 || Arguments.Length == 3, "Wrong number of arguments!");
			DbC.Require(this, Arguments[0] is BooleanDataObject, "Argument has to be a BooleanDataObject");
			// Any data object type is accepted here because only its value and unit are formatted.
			DbC.Require(this, Arguments[1] is DataObjectBase, "Argument has to be a DataObjectBase");
			DbC.Require(this, Arguments.Length == 2 || Arguments[2] is BooleanDataObject, "Argument has to be a BooleanDataObject");
			DbC.Require(this, DataObject is LocalizedStringDataObject, "Destination data object has to be a LocalizedStringDataObject");
		}
		/// <summary>
		/// Always true, so Calculate must cope with unavailable sources.
		/// </summary>
		public override bool Calculatable() {
			// we allow calculation even when source objects are not available
			return true;
		}
		public override void Calculate(object sender) {

			// The third argument is optional; without it the applicability check below relies on
			// the first two arguments alone.
			BooleanDataObject optionalValidator = (Arguments.Length >= 3 ? Arguments[2] as BooleanDataObject : null);
			// create string ...
			LocalizedStringValue newValue;
			// A true first argument shows its label instead of the second argument's value.
			if ((Arguments[0] as BooleanDataObject).Value) {
				// ... if no trigger occured
				newValue = new LocalizedStringValue(new UnlocalizedString("{0}", ((BooleanDataObject)(Arguments[0]))
				                                    .Label.Value));
			} else if ((Arguments[1] as DataObjectBase).Unit.Value.IsEmpty()) {
				// ... if value of argument 2 is unitless
				newValue = new LocalizedStringValue(new UnlocalizedString("{0}", Arguments[1].VariantValue.BoxedValue));

			} else {
				// ... or if value of argument 2 has a unit
				newValue = new LocalizedStringValue(new UnlocalizedString("{0} {1}", Arguments[1].VariantValue.BoxedValue,
				                                                	((DataObjectBase) (Arguments[1])).Unit.Value));
			}

			// calculate flags ...
			EDataObjectFlags setFlags = EDataObjectFlags.None;
			// Insecure is always cleared, even when sources are unavailable.
			EDataObjectFlags unsetFlags = EDataObjectFlags.Insecure;

			// if both data objects are remote synchronized => set sync-flag
			if (((IDataObjectStateWritable)Arguments[0]).IsSourceSynchronized &&
			    ((IDataObjectStateWritable)Arguments[1]).IsSourceSynchronized)
				setFlags |= EDataObjectFlags.SourceSynchronized;
			else
				unsetFlags |= EDataObjectFlags.SourceSynchronized;

			// if one of the conatraints is not calculateable => set ConstraintsNotCalc-flag
			if (((IDataObjectStateWritable)Arguments[0]).ConstraintsNotCalculatable ||
			    ((IDataObjectStateWritable)Arguments[1]).ConstraintsNotCalculatable)
				setFlags |= EDataObjectFlags.ConstraintsNotCalculatable;
			else
				unsetFlags |= EDataObjectFlags.ConstraintsNotCalculatable;

			// if one of the depentencies is not calculateable => set DependenciesNotCalc-flag
			if (((IDataObjectStateWritable)Arguments[0]).DependenciesNotCalculatable ||
			    ((IDataObjectStateWritable)Arguments[1]).DependenciesNotCalculatable)
				setFlags |= EDataObjectFlags.DependenciesNotCalculatable;
			else
				unsetFlags |= EDataObjectFlags.DependenciesNotCalculatable;

			// if one of the arguments is not applicable or the applicable validator is TRUE
			// => set NA-flag
			if (((IDataObjectStateWritable)Arguments[0]).IsNotApplicable ||
			    ((IDataObjectStateWritable)Arguments[1]).IsNotApplicable || 
				(optionalValidator != null && optionalValidator.IsApplicable && optionalValidator.Value))
				setFlags |= EDataObjectFlags.Unapplicable;
			else
				unsetFlags |= EDataObjectFlags.Unapplicable;

			((DataObjectBase)(DataObject as LocalizedStringDataObject)).SetVariantValueAndFlags(newValue, setFlags, unsetFlags);
		}
	}
}
